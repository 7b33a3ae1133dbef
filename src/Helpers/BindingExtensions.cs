namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Provides the binding shorthand of the assist view's parts; being in their namespace, it is found before MAUI's narrower one.
    /// </summary>
    internal static class BindingExtensions
    {
        /// <summary>
        /// Binds the property to the path on the binding context, or on the given source.
        /// </summary>
        internal static void SetBinding(this BindableObject bindable, BindableProperty property, string path, BindingMode mode = BindingMode.Default, IValueConverter? converter = null, object? converterParameter = null, object? source = null)
        {
            bindable.SetBinding(property, new Binding(path, mode, converter, converterParameter, source: source));
        }
    }
}
