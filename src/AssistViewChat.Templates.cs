using Colors = Microsoft.Maui.Graphics.Colors;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.ListView;
using Microsoft.Maui;
using static Syncfusion.Maui.AIAssistView.Helpers.Specification;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Chat.RTL.Internals;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.ListView.Helpers;
using Syncfusion.Maui.AIAssistView.Internals;

namespace Syncfusion.Maui.AIAssistView;

/// <summary>
/// Builds the header and footer content and the item template of the chat.
/// </summary>
public partial class AssistViewChat
{
	#region ContentView

	/// <summary>
	/// Creates the header content view for the AI Assist View chat.
	/// </summary>
	/// <returns>
	/// A <see cref="SfGrid"/> containing the header UI with the title and subtitle.
	/// </returns>
	private SfGrid CreateHeaderContent()
	{
		// Transparent defaults keep the header buildable when no style is set; only the style
		// supplies real colours.
		var backgroundColor = Colors.Transparent;
		var secondaryTextColor = Colors.Transparent;

		if (this.AssistStyle is not null)
		{
			backgroundColor = this.AssistStyle.ChatBackground;
			secondaryTextColor = this.AssistStyle.HeaderSubTitleColor;
		}

		var headerContent = new SfGrid()
		{
			Margin = new Thickness(20, 0, 0, 0),
			RowDefinitions =
			{
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Star },
			}
		};

		// HeaderTitle is kept on the instance, unlike the subtitle, so its text can be changed
		// after the header is built.
		this.HeaderTitle = new SfLabel
		{
			Text = "Syncfusion",
			VerticalOptions = LayoutOptions.Center
		};

		var subTitle = new SfLabel
		{
			Text = "Today",
			TextColor = secondaryTextColor,
			VerticalOptions = LayoutOptions.Center,
		};

		headerContent.Children.Add(this.HeaderTitle);
		headerContent.Children.Add(subTitle);
		// Title goes in the auto-sized first row and the subtitle fills the star row below it.
		headerContent.SetRow(this.HeaderTitle, 0);
		headerContent.SetRow(subTitle, 1);

		return headerContent;
	}

	/// <summary>
	/// Creates the footer content for the AI Assist View chat.
	/// </summary>
	/// <returns>
	/// A <see cref="SfLabel"/> representing the footer UI, which displays the disclaimer text.
	/// </returns>
	private SfLabel CreateFooterContent()
	{
		var secondaryTextColor = Colors.Transparent;

		if (this.AssistStyle is not null)
		{
			// Style values are copied into the instance properties first because the label below
			// reads them from there, not from the style.
			this.FooterFontSize = this.AssistStyle.FooterFontSize;
			this.FooterFontFamily = this.AssistStyle.FooterFontFamily;
			this.FooterLabelColor = this.AssistStyle.FooterLabelColor;
		}

		var footerLabel = new SfLabel
		{
			Text = "Copilot may display inaccurate info, including about people, so double-check its responses.",
			HorizontalOptions = LayoutOptions.Center,
			FontSize = this.FooterFontSize,
			FontFamily = this.FooterFontFamily,
			TextColor = this.FooterLabelColor,
		};

		return footerLabel;
	}

	#endregion

	/// <summary>
	/// Toggles the visibility of the header view.
	/// </summary>
	/// <remarks>
	/// This method is invoked when the ShowHeaderView property is set to change the visibility of the header view of the AI AssistView.
	/// </remarks>
	private void ToggleHeaderFooterView()
	{
		this.Behavior.HeaderView.IsVisible = this.ShowHeaderView;
		this.Behavior.FooterView.IsVisible = this.ShowFooterView;
		// The footer content is fully opaque after every toggle, so a shown footer shows its content.
		this.Behavior.FooterView.Content.Opacity = 1;

		// Padding depends on which of header and footer are shown, so it must be recomputed after
		// the visibility change.
		this.UpdateLayoutPadding();
		this.InvalidateDrawable();
	}

	#region Chat Template

	/// <summary>
	/// Creates and returns a header template for chat messages, including the profile image and sent timestamp.
	/// </summary>
	/// <returns>A <see cref="SfGrid"/> instance containing the header layout for a chat message item.</returns>
	private SfGrid CreateHeaderTemplate()
	{
		var headerGrid = new SfGrid()
		{
			Padding = new Thickness(0, 8, 0, 8),
		};

		var profileImage = new SfCirclePictureView
		{
			WidthRequest = 32,
			HeightRequest = 32,
			HorizontalOptions = LayoutOptions.Center
		};

		var userText = new SfLabel()
		{
			VerticalOptions = LayoutOptions.Center,
			VerticalTextAlignment = TextAlignment.Center,
			Padding = new Thickness(4, 0, 0, 0),
			Style = this.StyleDictionary["DefaultFontStyle"] as Style,
		};
		userText.SetBinding(SfLabel.TextProperty, "Profile.UserName");

		var sentTimeText = new SfLabel()
		{
			Text = "Just now",
			VerticalTextAlignment = TextAlignment.Center,
			VerticalOptions = LayoutOptions.Center,
			Padding = new Thickness(6, 0, 0, 0),
			Style = this.StyleDictionary["SecondaryFontStyle"] as Style,
		};
		// The "Just now" text is only shown until the DateTime binding supplies a converted value.
		sentTimeText.SetBinding(SfLabel.TextProperty, "DateTime", converter: new ChatValueConverter());

		headerGrid.RowDefinitions = new RowDefinitionCollection()
		{
			new RowDefinition() { Height = GridLength.Auto },
			new RowDefinition() { Height = GridLength.Auto }
		};

		headerGrid.ColumnDefinitions = new ColumnDefinitionCollection()
		{
			new ColumnDefinition() { Width = GridLength.Auto },
			new ColumnDefinition() { Width = GridLength.Star }
		};

		// The avatar sits in column 0 of the first row; name and time stack in column 1 on two
		// auto-height rows.
		headerGrid.Add(profileImage, 0, 0);
		headerGrid.Add(userText, 1, 0);
		headerGrid.Add(sentTimeText, 1, 1);

		profileImage.SetBinding(Border.StrokeShapeProperty, "Author", converter: new StrokeShapeConverter());

		profileImage.SetBinding(SfCirclePictureView.DVisualProperty, "Author", converter: new MessageImageConverter() { ListView = ListView });

		return headerGrid;
	}


	/// <summary>
	/// Creates and returns a footer template for chat messages, including like/dislike buttons and action icons.
	/// </summary>
	/// <returns>A <see cref="SfGrid"/> instance containing the footer layout with actions for the message item.</returns>
	private SfGrid CreateFooterTemplate()
	{
		var footerGrid = new SfGrid()
		{
			Padding = new Thickness(0, 8, 0, 8),
		};

		footerGrid.ColumnDefinitions = new ColumnDefinitionCollection()
		{
			new ColumnDefinition() { Width = GridLength.Star }
		};

		var actionViewGrid = new SfGrid()
		{
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Start,
			ColumnSpacing = 4,
			RowSpacing = 8
		};

		var fontFamily = "AssistViewRatingIcons";

		var likeBtn = new ActionIconView()
		{
			StyleId = "LikeIcon",
			VerticalOptions = LayoutOptions.Center,
			WidthRequest = 30,
			HeightRequest = 30
		};
		// Each action button follows the input view's IsEnabled, so all actions are disabled
		// together with input, and ActionIconView then skips drawing its background.
		likeBtn.SetBinding(ActionIconView.IsEnabledProperty, "IsEnabled", BindingMode.OneWay, source: this.InputView);

		var likeText = new SfLabel()
		{
			Text = "\uE7A3",
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
			FontSize = 24,
			FontFamily = fontFamily,
		};
		// The assist view is passed as the converter parameter because the colours come from its
		// AssistStyle; without it the icon turns transparent.
		likeText.SetBinding(SfLabel.TextColorProperty, "IsLiked", converter: new ActionLikeIconColorConverter(), converterParameter: this.AssistView);
		// The text and colour bindings both read IsLiked, so one change updates glyph and colour
		// together.
		likeText.SetBinding(SfLabel.TextProperty, "IsLiked", converter: new ActionIconConverter(), converterParameter: "Like");

		var dislikeBtn = new ActionIconView()
		{
			StyleId = "DislikeIcon",
			VerticalOptions = LayoutOptions.Center,
			WidthRequest = 30,
			HeightRequest = 30,
		};
		dislikeBtn.SetBinding(ActionIconView.IsEnabledProperty, "IsEnabled", BindingMode.OneWay, source: this.InputView);

		var dislikeIcon = new SfLabel()
		{
			Text = "\uE7A4",
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
			FontSize = 24,
			FontFamily = fontFamily,
		};
		dislikeIcon.SetBinding(SfLabel.TextColorProperty, "IsLiked", converter: new ActionDislikeIconColorConverter(), converterParameter: this.AssistView);
		// Dislike reads the same IsLiked value: false shows the selected dislike glyph and colour,
		// so like and dislike can never both appear selected.
		dislikeIcon.SetBinding(SfLabel.TextProperty, "IsLiked", converter: new ActionIconConverter(), converterParameter: "Dislike");

		var copyBtn = new ActionIconView()
		{
			StyleId = "CopyIcon",
			VerticalOptions = LayoutOptions.Center,
			WidthRequest = 30,
			HeightRequest = 30
		};
		copyBtn.SetBinding(ActionIconView.IsEnabledProperty, "IsEnabled", BindingMode.OneWay, source: this.InputView);

		var copyText = new SfLabel()
		{
			Text = "\uE7A9",
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Center,
			FontSize = 24,
			TextColor = this.AssistStyle?.NormalActionViewIconColor,
			FontFamily = fontFamily,
		};
		copyText.SetBinding(SfLabel.TextColorProperty, "IsEnabled", converter: new ActionIconColorConverter(), converterParameter: this.AssistView, source: this.InputView);

		var reGenerateBtn = new ActionIconView()
		{
			StyleId = "RegenerateIcon",
			HorizontalOptions = LayoutOptions.Center,
			WidthRequest = 30,
			HeightRequest = 30
		};
		reGenerateBtn.SetBinding(ActionIconView.IsEnabledProperty, "IsEnabled", BindingMode.OneWay, source: this.InputView);

		var reGenerateText = new SfLabel()
		{
			Text = "\uE7AA",
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Center,
			FontSize = 24,
			TextColor = this.AssistStyle?.NormalActionViewIconColor,
			FontFamily = fontFamily,
		};
		reGenerateText.SetBinding(SfLabel.TextColorProperty, "IsEnabled", converter: new ActionIconColorConverter(), converterParameter: this.AssistView, source: this.InputView);


		// Column order sets left-to-right order: like, dislike, copy, regenerate.
		actionViewGrid.Add(likeBtn, 0, 0);
		actionViewGrid.Add(dislikeBtn, 1, 0);
		actionViewGrid.Add(copyBtn, 2, 0);
		actionViewGrid.Add(reGenerateBtn, 3, 0);

		likeBtn.SetProperties(this);
		dislikeBtn.SetProperties(this);
		copyBtn.SetProperties(this);
		reGenerateBtn.SetProperties(this);

		likeBtn.Add(likeText);
		dislikeBtn.Add(dislikeIcon);
		copyBtn.Add(copyText);
		reGenerateBtn.Add(reGenerateText);

		footerGrid.Add(actionViewGrid, 0, 0);

		return footerGrid;
	}

	/// <summary>
	/// Creates an <see cref="AvatarView"/> for the header section with a default text of "A".
	/// </summary>
	/// <returns>An <see cref="AvatarView"/> instance for the header avatar.</returns>
	private AvatarView? CreateHeaderAvatarView()
	{
		var avatarView = new AvatarView();

		var text = "A";

		// The template captures the local text, so every avatar built from it shows "A".
		avatarView.ContentTemplate = new DataTemplate(() =>
		{
			var headerContent = new SfLabel()
			{
				Text = text,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
			};

			headerContent.SetBinding(SfLabel.TextColorProperty, path: ".", converter: new AvatarContentTextColorConverter(), converterParameter: avatarView);

			return headerContent;
		});

		return avatarView;
	}

	private void UpdateChatTemplate()
	{
		// Each list item is built fresh from this template; the binding-context handler is
		// attached per container.
		this.ListView.ItemTemplate = new DataTemplate(() =>
		{
			var container = new SfGrid() { BindingContextChanging = OnListItemBindingContextChanging };
			var avatarView = CreateUserMessageAvatarView();
			var headerView = CreateHeaderTemplate();
			var bodyView = new ResponseTapArea(this) { Content = new AssistResponseTemplate(this) };
			var footerView = CreateFooterTemplate();
			footerView.SetBinding(SfGrid.IsVisibleProperty, "ShowAssistItemFooter");
			container.PropertyChanged += TimeStamp_PropertyChanged;

			container.RowDefinitions = new RowDefinitionCollection()
			{
				new RowDefinition() { Height = GridLength.Auto },
				new RowDefinition() { Height = GridLength.Star },
				new RowDefinition() { Height = GridLength.Auto },
				new RowDefinition() { Height = GridLength.Auto }
			};

			container.Add(avatarView, 0, 0);
			container.Add(headerView, 0, 1);
			container.Add(bodyView, 0, 2);
			container.Add(footerView, 0, 3);
			return container;

		});
	}

	/// <summary>
	/// Creates an <see cref="AvatarView"/> for the user's message in the chat.
	/// Sets up the avatar's content, text color, and bindings for user message items.
	/// </summary>
	/// <returns>An <see cref="AvatarView"/> configured for user message display.</returns>
	private AvatarView CreateUserMessageAvatarView()
	{
		var avatarView = new AvatarView();

		avatarView.ContentTemplate = new DataTemplate(() =>
		{
			var label = new SfLabel()
			{
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
			};

			// The text colour binds to the whole ChatMessages collection through ".", not to the
			// item, so the converter sees the collection and the avatar view.
			label.SetBinding(SfLabel.TextColorProperty, path: ".", converter: new AvatarContentTextColorConverter(), converterParameter: avatarView, source: this.ListView.ChatMessages);
			return label;
		});

		return avatarView;
	}

	#endregion
}
