using System.Drawing.Text;
using System.Windows.Forms;
using C1.Win.C1Editor;

namespace HtmlEditorLibrary
{
	/// <summary>
	/// Specifies the casing of characters when using the change case capabilities provided by the editor.
	/// </summary>
	public enum CharCasing
	{
		/// <summary>
		/// Specifies the casing of the first character of the sentence.
		/// </summary>
		SentenceCase,
		/// <summary>
		/// Specifies the lower case of all characters.
		/// </summary>
		LowerCase,
		/// <summary>
		/// Specifies the upper case of all characters.
		/// </summary>
		UpperCase,
		/// <summary>
		/// Specifies the casing of the first character of each word.
		/// </summary>
		CapitalizeWords,
		/// <summary>
		/// Specifies the opposite case of the current character case.
		/// </summary>
		ToggleCase
	}

	/// <summary>
	/// The type of alignment to apply to a particular paragraph.
	/// </summary>
	public enum TextAlignment
	{
		/// <summary>
		/// Reverts to the default alignment behavior based on text direction.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Align paragraphs to the left.
		/// </summary>
		Left = 1,
		/// <summary>
		/// Align paragraphs to the right.
		/// </summary>
		Right = 2,
		/// <summary>
		/// Align paragraphs in the center.
		/// </summary>
		Center = 3,
		/// <summary>
		/// Justify paragraphs.
		/// </summary>
		Justify = 4
	}

	/// <summary>
	/// The type numbering or bulleting to apply to a particular selection. 
	/// </summary>
	public enum ListNumbering
	{
		/// <summary>
		/// Apply decimal numbers to the selection.
		/// </summary>
		Arabic,
		/// <summary>
		/// Apply bullets to the selection.
		/// </summary>
		Bullets,
		/// <summary>
		/// Apply lower case alphabetic characters to the selection.
		/// </summary>
		Lowercase,
		/// <summary>
		/// Apply lower case roman numerals to the selection.
		/// </summary>
		RomanLowercase,
		/// <summary>
		/// Apply upper case roman numerals to the selection.
		/// </summary>
		RomanUppercase, 
		/// <summary>
		/// Apply upper case alphabetic characters to the selection.
		/// </summary>
		Uppercase,
		/// <summary>
		///  Remove any numbering or bulleting from the selection.
		/// </summary>
		None
	}
}
