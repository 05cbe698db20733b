namespace PdfMerge;

/// <summary>
/// Settings the app's pages share.
/// </summary>
public static class AppUtils
{
	/// <summary>
	/// The file types the picker offers: PDF files only.
	/// </summary>
	public static readonly string[] FilePickerTypes = { ".pdf" };
}
