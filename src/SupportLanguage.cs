/// <summary>
/// Supports the language.
/// </summary>
public enum SupportLanguage {
	English,
	Chinese_CN,
	Chinese_TW,
	Thai,
	Indonesian,
	Vietnamese,
	Russian,
	Japanese
}
