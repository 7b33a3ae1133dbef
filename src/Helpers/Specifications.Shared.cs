namespace Syncfusion.Maui.AIAssistView.Helpers
{
	/// <summary>
	/// Contains specification values for design and layout.
	/// </summary>
	internal static class Specification
	{
		/// <summary>
		/// Defines the specification for the height of the suggestion view.
		/// </summary>
		internal const double SuggestionHeight = 190;

		/// <summary>
		/// Defines the default height specification for the mobile image.
		/// </summary>
		internal const double DefaultImageHeightMobile = 172;

		/// <summary>
		/// Defines the default height specification for the Window image.
		/// </summary>
		internal const double DefaultImageHeightWindow = 216;

		/// <summary>
		/// Defines the default width specification for the mobile image.
		/// </summary>
		internal const double DefaultImageWidthMobile = 250;

		/// <summary>
		/// Defines the default Width specification for the Window image.
		/// </summary>
		internal const double DefaultImageWidthWindow = 340;

		/// <summary>
		/// Defines the Image message padding from Image message view.
		/// </summary>
		internal const double ImageMessagePadding = 18;
	}
}
