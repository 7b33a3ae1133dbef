namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents an interface for converting between an object and an AssistItem.
    /// </summary>
    public interface IAssistItemConverter
    {
        /// <summary>
        /// Converts an object to an AssistItem.
        /// </summary>
        /// <param name="data">The object to convert.</param>
        /// <param name="assistView">The SfAIAssistView instance.</param>
        /// <returns>The converted IAssistItem.</returns>
        IAssistItem ConvertToAssistItem(object data, SfAIAssistView assistView);

        /// <summary>
        /// Converts an AssistItem to an object.
        /// </summary>
        /// <param name="assistItem">The AssistItem to convert.</param>
        /// <param name="assistView">The SfAIAssistView instance.</param>
        /// <returns>The converted object.</returns>
        object ConvertToData(object assistItem, SfAIAssistView assistView);
    }
}
