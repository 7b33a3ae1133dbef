using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Chat;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using ListView = Syncfusion.Maui.ListView.SfListView;
using Syncfusion.Maui.ListView.Helpers;
using Microsoft.Maui.Devices;
using System.ComponentModel;
using System.Collections.Specialized;

namespace Syncfusion.Maui.AIAssistView;

/// <summary>
/// Keeps the conversation list in step with the assist items and the request state.
/// </summary>
public partial class AssistViewChat
{
	/// <summary>
	/// Handles the generation of item views for the list, with platform-specific logic.
	/// </summary>
	/// <param name="container">The view container for the list item being generated.</param>
	private void OnListItemBindingContextChanging(object? sender, BindingContextChangingEventArgs e)
	{
		// Focus on text labels is cleared across every displayed message whenever a recycled
		// container gets a new item, so a selection cannot follow a reused row.
		if (!AssistViewChat.Platform && this.ListView != null && e.Value != null)
		{
			var selectableLabels = this.ListView.DataSource.DisplayItems
				.OfType<ChatMessage>()
				.Where(message => message.TextContent != null)
				.SelectMany(message => message.TextContent.OfType<SelectableLabel>());

			foreach (var selectableLabel in selectableLabels)
			{
				selectableLabel.Unfocus();
			}
		}
	}

	/// <inheritdoc/>
	public override void OnApplyTemplate()
	{
		if (this.Behavior != null)
		{
			{
				// Footer content is replaced three times in a row; only the last assignment, the
				// disclaimer label, stays visible.
				this.Behavior.FooterView.Content = this.failureResponseContainer;

				// Always initialize with Horizontal orientation initially to ensure proper sizing
				this.assistItemSuggestionView.ChipLayout.Orientation = Microsoft.Maui.Controls.StackOrientation.Horizontal;
				this.Behavior.FooterView.Content = this.assistItemSuggestionView;
				this.Behavior.HeaderView.Content = CreateHeaderContent();

				this.Behavior.FooterView.Content = CreateFooterContent();
				this.Behavior.FooterView.BackgroundColor = Colors.Transparent;
				ToggleHeaderFooterView();
				// Base template application runs only after header and footer are populated, and
				// not at all when Behavior is null.
				base.OnApplyTemplate();
			}
		}
	}

	/// <summary>
	/// Set values for assist view from the listview
	/// </summary>
	/// <param name="notifyCollectionChangedEventArgs">System.Collections.Specialized.NotifyCollectionChangedEventArgs</param>
	private void SetItemsToAssistListView(System.Collections.Specialized.NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
	{
		switch (notifyCollectionChangedEventArgs.Action)
		{
			case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
				// Only the first new or old item is handled, so a multi-item change syncs just one
				// item.
				this.ListView.ItemsSource.Add(ConvertToData(notifyCollectionChangedEventArgs.NewItems[0] as IAssistItem));
				// The newly added item becomes selected by picking the last display item, which
				// assumes the add lands at the end.
				ListView.SelectionController.SelectedItems.Add(ListView.DataSource?.DisplayItems[^1]);
				break;
			case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
				// A fresh conversion would equal no shown entry, so the entry shown for the item is
				// looked up: the item itself, or the message with its sender, time and text.
				var oldItem = notifyCollectionChangedEventArgs.OldItems[0] as IAssistItem;
				this.ListView.ItemsSource.Remove(this.ListView.ChatMessages.FirstOrDefault(message => message == oldItem || (message is ChatMessage && message.Profile == oldItem?.Profile && message.DateTime == oldItem?.DateTime && message.Text == oldItem?.Text)));
				break;
		}
	}

	/// <summary>
	/// Converts an AssistItem object to ChatMessage.
	/// </summary>
	/// <param name="item">An object to convert</param>
	/// <returns>An object that was converted from AssistItem</returns>
	private object ConvertToData(IAssistItem? item)
	{
		if (item != null)
		{
			var type = item.GetType();
			// Direct AssistItem, a direct subclass, or any IAssistItem implementer takes this
			// branch; items here that are not an AssistItem with an Author fall through and are
			// returned unchanged.
			if (type == typeof(AssistItem) || type.BaseType == typeof(AssistItem) || type.GetInterface(typeof(IAssistItem).Name) != null)
			{
				if ((item as AssistItem)?.Author is Author author)
				{
					if ((item as AssistItem)?.IsIncoming == false)
					{
						return new OutgoingMessage()
						{
							TextContent = item.Text.Length == 0 ? null : CreateSelectableLabel(item.Text),
							Author = author,
							DateTime = item.DateTime,
							IsRequested = item.IsRequested,
							RequestItem = item.RequestItem,
							IsLiked = item.IsLiked,
							ShowAssistItemFooter = item.ShowAssistItemFooter,
							AssistItemContent = RetrieveContent(item),
							Suggestion = item.Suggestion,
							Data = item.Data
						};
					}
					else
					{
						return new IncomingMessage()
						{
							TextContent = item.Text.Length == 0 ? null : CreateSelectableLabel(item.Text),
							Author = author,
							DateTime = item.DateTime,
							IsRequested = item.IsRequested,
							RequestItem = item.RequestItem,
							IsLiked = item.IsLiked,
							ShowAssistItemFooter = item.ShowAssistItemFooter,
							AssistItemContent = RetrieveContent(item),
							Suggestion = item.Suggestion,
							ErrorMessage = item.ErrorMessage,
							Data = item.Data
						};
					}
				}
			}
			else if (item is AssistViewCustomItem customItem)
			{
				if (customItem.Author is Author authors)
				{
					return new AssistViewCustomItem()
					{
						Author = authors,
						DateTime = item.DateTime,
						ContentTemplate = customItem.ContentTemplate,
						Content = customItem.Content,
						IsRequested = item.IsRequested,
						Suggestion = customItem.Suggestion,
						ShowAssistItemFooter = item.ShowAssistItemFooter,
						Data = item.Data
					};
				}
			}
		}
		// Unconvertible items, and null, are passed through as they are.
		return item;
	}

	/// <summary>
	/// Retrieve the content for all types of items.
	/// </summary>
	/// <returns>Returns a View.</returns>
	private View? RetrieveContent(IAssistItem item)
	{
		Type type = item.GetType();
		// Content is looked up by reflection on the item's own type, so implementers without a
		// Content property take the null case.
		switch (type.GetProperty("Content")?.GetValue(item, null))
		{
			case AssistItemSuggestion:
				{
					if ((item as AssistItem)?.Suggestion is AssistItemSuggestion suggestions)
					{
						// The shared chip group's binding context is updated as a side effect
						// before new chips are built from it.
						suggestionChipGroup.ChipLayout.BindingContext = suggestions;
					}
					var suggestionChips = new SfChipGroup()
					{
						ChipBackground = this.AssistStyle?.SuggestionBackground,
						ChipCornerRadius = this.AssistStyle?.SuggestionCornerRadius ?? default,
						ChipTextColor = this.AssistStyle?.SuggestionTextColor,
						ChipStrokeColor = this.AssistStyle?.SuggestionStrokeColor,
						ChipStrokeThickness = this.AssistStyle?.SuggestionStrokeThickness ?? default,
						BindingContext = this.suggestionChipGroup.ChipLayout.BindingContext,
					};

					suggestionChips.ChipLayout.BindingContext = item.Suggestion;

					suggestionChips.SetChildren(suggestionChipGroup.ChipLayout);
					var contentVisibleView = CreateVisibleSuggestionView();
					contentVisibleView.HorizontalAlignment = HorizontalAlignment.Left;
					contentVisibleView.Padding = new Thickness(4, 4, 0, 8);
					return contentVisibleView;
				}
			case null:
				break;
			case SfGrid or SfLabel:
				// Only SfGrid and SfLabel content is returned as a view; other content types give
				// null.
				return (View?)type.GetProperty("Content")?.GetValue(item, null);
		}
		return null;
	}

	/// <summary>
	/// Converts a chat message or limit item back to its assist item representation.
	/// </summary>
	/// <returns>
	/// The converted assist item, a limit item, or the original data.
	/// </returns>
	private object ConvertToAssistItem(object item)
	{
		var type = item.GetType();
		if (type == typeof(OutgoingMessage) || type == typeof(IncomingMessage))
		{
			return new AssistItem()
			{
				Text = (item as ChatMessage)?.TextContent?.OfType<Label>().Select(label => label.Text)?.First() ?? string.Empty,
				Author = (item as ChatMessage)?.Author,
				DateTime = (item as ChatMessage)?.DateTime ?? DateTime.Now,
				Content = (item as ChatMessage)?.AssistItemContent,
				Suggestion = ((item as ChatMessage)?.AssistItemContent as AssistItemSuggestion) ?? ((item as AssistItem)?.Suggestion),
				IsRequested = (item as ChatMessage)?.IsRequested ?? false,
				RequestItem = (item as ChatMessage)?.RequestItem,
				IsLiked = (item as ChatMessage)?.IsLiked,
				ShowAssistItemFooter = (item as ChatMessage)?.ShowAssistItemFooter ?? false,
				Data = (item as ChatMessage)?.Data
			};
		}
		else if ((item as ILimitContainer)?.LimitState == LimitState.LowerLimit || (item as ILimitContainer)?.LimitState == LimitState.UpperLimit)
		{
			// Upper and lower limit markers become fresh AssistViewLimit objects carrying only the
			// state.
			return new AssistViewLimit() { LimitState = ((ILimitContainer)item).LimitState };
		}
		else if (type == typeof(AssistViewCustomItem))
		{
			return new AssistViewCustomItem
			{
				Author = (item as AssistViewCustomItem)?.Author,
				DateTime = (item as AssistViewCustomItem)?.DateTime ?? DateTime.Now,
				Content = (item as AssistViewCustomItem)?.Content,
				Suggestion = ((item as AssistViewCustomItem)?.Content as AssistItemSuggestion) ?? ((item as AssistViewCustomItem)?.Suggestion),
				ContentTemplate = (item as AssistViewCustomItem)?.ContentTemplate,
				IsRequested = (item as AssistViewCustomItem)?.IsRequested ?? false,
				ShowAssistItemFooter = (item as AssistViewCustomItem)?.ShowAssistItemFooter ?? false,
				Data = (item as AssistViewCustomItem)?.Data
			};
		}
		else
			return ((IAssistItem)item).ErrorMessage == string.Empty ? (item as DataRequestItem)!.Data : item;
	}

	/// <summary>
	/// Called when the footer state changes. Adjusts the visibility of footer and header components accordingly.
	/// </summary>
	/// <param name="state">The new footer state.</param>
	private void OnFooterStateChanged(DataRequestState state)
	{
		if (this.Behavior != null)
		{
			if (state != DataRequestState.Fail)
			{
				// Every state except Fail shrinks the request button to half scale.
				RequestButtonBorder.Scale = 0.5;
			}

			switch (state)
			{
				case DataRequestState.Requested:
					(this.Behavior.FooterView.Content as VisualElement)!.Opacity = 0.01;
					break;
				case DataRequestState.Generating:
					this.StopRequest_Clicked(null, null);
					break;
				case DataRequestState.Fail:
					this.failureResponseContainer = CreateResponseFailureView();
					this.Behavior.FooterView.Content = this.failureResponseContainer;
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Updates the properties of the AIAssistView control.
	/// </summary>
	private void UpdateLayoutPadding()
	{
		var headerExists = ShowHeaderView && this.Behavior != null && this.Behavior.HeaderView != null;
		var footerExists = ShowFooterView && this.Behavior != null && this.Behavior.FooterView != null;
		var isDesktopPlatform = DeviceInfo.Platform == DevicePlatform.WinUI || DeviceInfo.Platform == DevicePlatform.macOS;
		// Without a header the top gets 20. Without a footer the bottom gets 20; with one, 15 on
		// Windows and macOS and 0 elsewhere.
		this.chatContainer.Padding = new Thickness(0, headerExists ? 0 : 20, 0, footerExists ? isDesktopPlatform ? 15 : 0 : 20);
		this.InvalidateLayout();
	}

	/// <summary>
	/// Handles the listview item tap
	/// </summary>
	/// <param name="dataItem">DataItem</param>
	private void ResponseTapped(object? dataItem)
	{
		if (dataItem is IAssistItem item)
			RaiseResponseInteractionEvent(item);

		if (dataItem is AssistItem)
			RaiseSelectionChangedEvent(dataItem, false);
	}

	/// <summary>
	/// Model item property changed
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e">PropertyChangedEventArgs</param>
	private void Item_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (e.PropertyName == "Auto")
			ResetListView();
	}

	/// <summary>
	/// Handles the property changed event for individual outgoing message items within the chat, specifically to update the timestamp visibility.
	/// </summary>
	/// <param name="sender">The outgoing message instance.</param>
	/// <param name="e">Event data containing the property name that changed.</param>
	private void TimeStamp_PropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		int index = 1;
		// Skipping during lazy loading avoids recomputing footers while older messages are being
		// inserted.
		if (e.PropertyName == "IsVisible" && !this.ListView.IsLazyLoading)
		{
			foreach (var message in this.ListView.ChatMessages.Skip(1))
			{
				if (message is OutgoingMessage outgoingMessage && outgoingMessage.TextContent != null)
				{
					// The index counts from the second message, so Count - 1 is the last message.
					if (index == ListView.ChatMessages.Count - 1)
						outgoingMessage.IsVisibleFooter = true;
					else
						outgoingMessage.IsVisibleFooter = false;
				}
				index++;
			}
		}
	}

	// Called when the ListView collection changes to update layout, measure, and scroll to bottom if needed.
	// If you want to auto scroll while adding item
	private void ChatMessageCollection_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
	{
		UpdateLayoutPadding();
		this.InvalidateMeasure();
	}

	/// <summary>
	/// Handles the event when the data request state is regenerated.
	/// Resets the ListView items in the assist view, updates data, and sets the current state to None.
	/// </summary>
	/// <param name="sender">The object that raised the event.</param>
	/// <param name="e">The event arguments.</param>
	private void OnStateChanged(object? sender, EventArgs e)
	{
		if (this.DataRequestState == DataRequestState.Regenerated)
		{
			this.ResetListView();
			// Data is rebuilt from a copy of the chat messages after reset, then the state returns
			// to None so this runs once per regeneration.
			this.Data = new List<object>(this.ListView.ChatMessages);
			this.DataRequestState = DataRequestState.None;
		}
	}

	/// <summary>
	/// Determines whether an assist item can be added to the collection based on its state and position.
	/// It also prevents adding a greeting message if one already exists in the Messages collection.
	/// </summary>
	/// <returns>
	/// True if the item can be added (e.g., greeting message not already present), otherwise false.
	/// </returns>
	private bool? IsAssistItemsAddAllowed(object? arg)
	{
		// If the item being added is a greeting message, ensure only one exists
		// in the Messages collection at a time. Prevent adding if a greeting already exists.
		if ((this.ListView.ChatMessages.FirstOrDefault() is AssistViewCustomItem customItem) && !(customItem is IncomingMessage) && (customItem.Suggestion is not null))
			this.ListView.ChatMessages.RemoveAt(0);

		IList<object> items = new List<object>();
		if (arg is IList<object> argItems)
		{
			items = argItems;
		}
		else if (arg is object item)
		{
			items.Add(item);
		}
		foreach (var i in items)
		{
			// Each suggestion-bearing item gets a new chip group assigned as its Content before it
			// is added.
			if (i is AssistItem item && (item.Suggestion != null))
			{
				if (item.Suggestion is AssistItemSuggestion suggestions)
				{
					suggestionChipGroup.ChipLayout.BindingContext = suggestions;
				}
				var suggestionChips = new SfChipGroup()
				{
					ChipBackground = this.AssistStyle?.SuggestionBackground,
					ChipCornerRadius = this.AssistStyle?.SuggestionCornerRadius ?? default,
					ChipTextColor = this.AssistStyle?.SuggestionTextColor,
					ChipStrokeColor = this.AssistStyle?.SuggestionStrokeColor,
					ChipStrokeThickness = this.AssistStyle?.SuggestionStrokeThickness ?? default,
					BindingContext = this.suggestionChipGroup.ChipLayout.BindingContext,
				};

				suggestionChips.ChipLayout.BindingContext = item.Suggestion;
				suggestionChips.SetChildren(suggestionChipGroup.ChipLayout);
				item.Content = suggestionChips;
			}
		}
		// The add is refused only for an item with empty text whose content is a suggestion view
		// and whose request item matches that of the last message, so a repeated suggestion for
		// the same request is dropped.
		return !(arg is object requestItem && items.First() is AssistItem { Text: "" } && items.First() is AssistItem assistItem
												  && assistItem.Content is View view && view.BindingContext is AssistItemSuggestion && this.ListView.ChatMessages.Count > 0
												   && this.ListView.ChatMessages[^1] is { RequestItem: not null } chatMessage && assistItem.RequestItem == chatMessage.RequestItem);
	}
}
