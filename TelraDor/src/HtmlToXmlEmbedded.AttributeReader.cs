namespace TelraDor {
	public sealed partial class HtmlToXmlEmbedded {
		private sealed partial class HtmlAttributeReader {
			private bool AfterSeparator;

			/// <summary>
			/// The next token of Text, or null at its end: the separator, "&gt;" and ";" on their
			/// own, the value after a separator (up to its closing quote for attributes, up to ";"
			/// for styles), else a word such as a tag name or a key.
			/// </summary>
			public string NextPart() {
				while (Position < Text.Length && char.IsWhiteSpace(Text[Position])) { Position++; }
				if (Position >= Text.Length) { return null; }
				int Start = Position;
				if (AfterSeparator) {
					AfterSeparator = false;
					bool Quoted = Separator.EndsWith("\"");
					int End = Text.IndexOf(Quoted ? '"' : ';', Position);
					if (End == -1) { End = Quoted ? Text.IndexOf('>', Position) : Text.Length; }
					if (End == -1) { End = Text.Length; }
					Position = Quoted && End < Text.Length && Text[End] == '"' ? End + 1 : End;
					return Text.Substring(Start, End - Start).Trim();
				}
				if (string.CompareOrdinal(Text, Position, Separator, 0, Separator.Length) == 0) {
					Position += Separator.Length;
					AfterSeparator = true;
					return Separator;
				}
				if (Text[Position] == '>' || Text[Position] == ';') {
					Position++;
					return Text.Substring(Start, 1);
				}
				while (Position < Text.Length && !char.IsWhiteSpace(Text[Position]) && Text[Position] != '>' && Text[Position] != ';'
					&& string.CompareOrdinal(Text, Position, Separator, 0, Separator.Length) != 0) {
					Position++;
				}
				return Text.Substring(Start, Position - Start);
			}
		}
	}
}
