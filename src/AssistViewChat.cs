using System.Collections.Specialized;
using System.ComponentModel;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.AIAssistView.Internals;

namespace Syncfusion.Maui.AIAssistView;

/// <summary>
/// Represents the chat of an <see cref="SfAIAssistView"/>: the conversation list between its header and footer, above the input view.
/// </summary>
public partial class AssistViewChat : SfContentView
{
	// Lays out the header row, the list, the footer and the input view.
	private readonly SfGrid chatContainer;

	// The view the footer shows when a request fails.
	private View? failureResponseContainer;

	// The suggestion view the footer holds while its template is applied.
	private readonly AssistItemSuggestionView assistItemSuggestionView;

	/// <summary>
	/// The shared chip group: its layout makes one label per suggestion of its binding context.
	/// </summary>
	internal readonly SfChipGroup suggestionChipGroup;

	/// <summary>
	/// Initializes a new instance of the <see cref="AssistViewChat"/> class: lays out the chat, joins it to the assist view's items and applies its template.
	/// </summary>
	/// <param name="assistView">The assist view that shows this chat.</param>
	public AssistViewChat(SfAIAssistView assistView)
	{
		this.AssistView = assistView;
		this.ListView = new AssistViewListView();
		this.Behavior = new AssistViewBehavior();
		var stopButton = new Button();
		stopButton.Clicked += this.StopRequest_Clicked;
		this.RequestButtonBorder = new SfBorder { Content = stopButton };
		this.InputView = new AssistViewInputView { Content = this.RequestButtonBorder };
		this.StyleDictionary = new ResourceDictionary
		{
			{ "DefaultFontStyle", new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = 14d } } } },
			{ "SecondaryFontStyle", new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = 12d } } } },
		};

		this.suggestionChipGroup = new SfChipGroup();
		ShowSuggestionTexts(this.suggestionChipGroup.ChipLayout);
		this.assistItemSuggestionView = this.CreateVisibleSuggestionView();

		var headerAvatar = this.CreateHeaderAvatarView()!;
		headerAvatar.SetBinding(IsVisibleProperty, "IsVisible", source: this.Behavior.HeaderView);
		this.chatContainer = new SfGrid()
		{
			RowDefinitions =
			{
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Star },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
			}
		};
		this.chatContainer.Add(new HorizontalStackLayout { headerAvatar, this.Behavior.HeaderView }, 0, 0);
		this.chatContainer.Add(this.ListView, 0, 1);
		this.chatContainer.Add(this.Behavior.FooterView, 0, 2);
		this.chatContainer.Add(this.InputView, 0, 3);
		this.Add(this.chatContainer);

		this.UpdateChatTemplate();
		this.AssistView.AssistItems.CollectionChanged += this.AssistItems_CollectionChanged;
		this.ListView.ChatMessages.CollectionChanged += this.ChatMessageCollection_CollectionChanged;
		// Off a platform nothing else applies the template.
		this.OnApplyTemplate();
	}

	/// <summary>
	/// Gets a value indicating whether the app runs on Android or iOS.
	/// </summary>
	internal static bool Platform => DeviceInfo.Platform == DevicePlatform.Android || DeviceInfo.Platform == DevicePlatform.iOS;

	/// <summary>
	/// Gets the assist view that shows this chat.
	/// </summary>
	internal SfAIAssistView AssistView { get; }

	/// <summary>
	/// Gets the list of the conversation.
	/// </summary>
	internal AssistViewListView ListView { get; }

	/// <summary>
	/// Gets the holder of the header and footer views.
	/// </summary>
	internal AssistViewBehavior Behavior { get; }

	/// <summary>
	/// Gets the input view under the conversation.
	/// </summary>
	internal AssistViewInputView InputView { get; }

	/// <summary>
	/// Gets the border of the request button, which scales with the request state.
	/// </summary>
	internal SfBorder RequestButtonBorder { get; }

	/// <summary>
	/// Gets the label styles of the item template.
	/// </summary>
	internal ResourceDictionary StyleDictionary { get; }

	/// <summary>
	/// Gets the assist view's style.
	/// </summary>
	internal AssistStyle AssistStyle => this.AssistView.AssistStyle;

	/// <summary>
	/// Gets or sets the header's title label.
	/// </summary>
	internal SfLabel? HeaderTitle { get; set; }

	/// <summary>
	/// Gets or sets the font size of the footer's disclaimer.
	/// </summary>
	internal double FooterFontSize { get; set; }

	/// <summary>
	/// Gets or sets the font family of the footer's disclaimer.
	/// </summary>
	internal string? FooterFontFamily { get; set; }

	/// <summary>
	/// Gets or sets the colour of the footer's disclaimer.
	/// </summary>
	internal Color? FooterLabelColor { get; set; }

	/// <summary>
	/// Gets or sets the messages kept when the list was last regenerated.
	/// </summary>
	internal IList<object>? Data { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether the header is shown.
	/// </summary>
	internal bool ShowHeaderView
	{
		get;
		set
		{
			field = value;
			this.ToggleHeaderFooterView();
		}
	} = true;

	/// <summary>
	/// Gets or sets a value indicating whether the footer is shown.
	/// </summary>
	internal bool ShowFooterView
	{
		get;
		set
		{
			field = value;
			this.ToggleHeaderFooterView();
		}
	} = true;

	/// <summary>
	/// Gets or sets where the current request stands; the footer and the list follow each change.
	/// </summary>
	internal DataRequestState DataRequestState
	{
		get;
		set
		{
			field = value;
			this.OnFooterStateChanged(value);
			this.OnStateChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Sends an allowed add, or a remove, of the assist view's items to the list, and follows added items that notify.
	/// </summary>
	private void AssistItems_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
	{
		if (e.Action == NotifyCollectionChangedAction.Remove || (e.Action == NotifyCollectionChangedAction.Add && this.IsAssistItemsAddAllowed(e.NewItems?[0]) != false))
		{
			this.SetItemsToAssistListView(e);
		}

		foreach (var item in e.NewItems?.OfType<INotifyPropertyChanged>() ?? [])
		{
			item.PropertyChanged += this.Item_PropertyChanged;
		}
	}

	/// <summary>
	/// Shows the footer content again and returns the request button to full scale.
	/// </summary>
	private void StopRequest_Clicked(object? sender, EventArgs? e)
	{
		this.Behavior.FooterView.Content.Opacity = 1;
		this.RequestButtonBorder.Scale = 1;
	}

	/// <summary>
	/// Creates the view the footer shows when a request fails.
	/// </summary>
	private SfLabel CreateResponseFailureView()
	{
		return new SfLabel
		{
			Text = "Something went wrong. Please try again.",
			HorizontalOptions = LayoutOptions.Center,
			FontSize = this.FooterFontSize,
			TextColor = this.FooterLabelColor,
		};
	}

	/// <summary>
	/// Creates a suggestion view for the suggestion the shared chip group is bound to.
	/// </summary>
	private AssistItemSuggestionView CreateVisibleSuggestionView()
	{
		var suggestionView = new AssistItemSuggestionView { BindingContext = this.suggestionChipGroup.ChipLayout.BindingContext };
		ShowSuggestionTexts(suggestionView.ChipLayout);
		return suggestionView;
	}

	/// <summary>
	/// Makes the layout show one label per suggestion of its binding context.
	/// </summary>
	private static void ShowSuggestionTexts(Layout layout)
	{
		BindableLayout.SetItemTemplate(layout, new DataTemplate(() =>
		{
			var label = new SfLabel();
			label.SetBinding(SfLabel.TextProperty, "Text");
			return label;
		}));
		layout.SetBinding(BindableLayout.ItemsSourceProperty, "Items");
	}

	/// <summary>
	/// Creates the text content of a message: one label whose text can be selected.
	/// </summary>
	private List<View> CreateSelectableLabel(string? text)
	{
		return [new SelectableLabel { Text = text, EnableTextSelection = true }];
	}

	/// <summary>
	/// Shows the assist view's items in the list again.
	/// </summary>
	private void ResetListView()
	{
		this.ListView.ChatMessages.Clear();
		foreach (var item in this.AssistView.AssistItems)
		{
			this.ListView.ItemsSource!.Add(this.ConvertToData(item));
		}
	}

	/// <summary>
	/// Raises the assist view's response interaction for the item.
	/// </summary>
	private void RaiseResponseInteractionEvent(IAssistItem item)
	{
		this.AssistView.RaiseResponseInteraction(item);
	}

	/// <summary>
	/// Raises the assist view's selection change for the item.
	/// </summary>
	/// <param name="item">The selected item.</param>
	/// <param name="isSuggestion">Whether a suggestion, rather than an item, was selected.</param>
	private void RaiseSelectionChangedEvent(object item, bool isSuggestion)
	{
		this.AssistView.RaiseSelectionChanged((IAssistItem)item);
	}

	/// <summary>
	/// The tap area of a message's body: a tap reports the item shown.
	/// </summary>
	private sealed class ResponseTapArea(AssistViewChat chat) : GestureListenerExt
	{
		/// <inheritdoc/>
		internal override void OnTapped()
		{
			chat.ResponseTapped(chat.ConvertToAssistItem(this.BindingContext));
		}
	}
}
