// Stand-ins for the parts a host platform gives MAUI: a dispatcher, which runs work at once on the
// calling thread, and a clipboard, which keeps its text in memory.
namespace StandIns
{
    using System.Reflection;
    using Microsoft.Maui.ApplicationModel.DataTransfer;
    using Microsoft.Maui.Dispatching;

    /// <summary>A dispatcher that runs work at once on the calling thread.</summary>
    public class InlineDispatcher : IDispatcherProvider, IDispatcher
    {
        /// <inheritdoc/>
        public bool IsDispatchRequired => false;

        /// <summary>Installs an inline dispatcher as MAUI's dispatcher provider.</summary>
        public static void Install() => DispatcherProvider.SetCurrent(new InlineDispatcher());

        /// <inheritdoc/>
        public IDispatcher? GetForCurrentThread() => this;

        /// <inheritdoc/>
        public bool Dispatch(Action action)
        {
            action();
            return true;
        }

        /// <inheritdoc/>
        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(task => action());
            return true;
        }

        /// <inheritdoc/>
        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
    }

    /// <summary>A clipboard that keeps its text in memory.</summary>
    public class InMemoryClipboard : IClipboard
    {
        /// <summary>The text on the clipboard.</summary>
        private string? text;

        /// <inheritdoc/>
        public event EventHandler<EventArgs>? ClipboardContentChanged;

        /// <inheritdoc/>
        public bool HasText => this.text != null;

        /// <summary>Installs a new in-memory clipboard as MAUI's default clipboard, whose setter is internal.</summary>
        public static InMemoryClipboard Install()
        {
            var clipboard = new InMemoryClipboard();
            typeof(Clipboard).GetMethod("SetDefault", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [clipboard]);
            return clipboard;
        }

        /// <inheritdoc/>
        public Task SetTextAsync(string? text)
        {
            this.text = text;
            this.ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        /// <inheritdoc/>
        public Task<string?> GetTextAsync() => Task.FromResult(this.text);
    }
}
