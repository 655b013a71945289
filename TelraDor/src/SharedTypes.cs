/*
 * Declares shared contracts: an e-mail template read and written through paired Get/Set methods
 * for each part, a close check for edit views, and three money-owed states.
 */
using TelraDor;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;

namespace TelraDor
{
	public interface IEmailTemplate
	{
		string GetCC();
		void SetCC(string Val);
		string GetBCC();
		void SetBCC(string Val);
		string GetSubject();
		void SetSubject(string Val);
		string GetBody();
		void SetBody(string Val);
		string GetHtmlBody();
		void SetHtmlBody(string Val);
		bool GetHtmlEnabled();
		void SetHtmlEnabled(bool Val);
		string GetAttachment();
		void SetAttachment(string Val);
	}

	public interface InterfaceEditView
	{
		bool OkToClose(bool Shutdown);
	}

	public enum T_OWED_STATUS
	{
		NOTHING_OWED,
		MONEY_OWED,
		MONEY_OVERDUE
	}
}
