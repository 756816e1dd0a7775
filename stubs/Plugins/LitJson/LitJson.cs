// Stand-in for the LitJSON 0.5.0 types the folder's files name but nothing calls: JsonData, PropertyMetadata, ParserToken, Lexer.
namespace LitJson {
	/// <summary>
	/// Empty in this stub, unlike LitJSON's JsonData.
	/// </summary>
	public class JsonData {
	}

	internal struct PropertyMetadata {
	}

	internal enum ParserToken {
		None = char.MaxValue + 1,
		Number,
		True,
		False,
		Null,
		Object,
		Array,
		String,
		End
	}

	internal class Lexer {
	}
}
