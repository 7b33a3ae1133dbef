/*
 * Checks suggestions under responses, the greeting item, content set on an item, and building
 * without a style. Respond builds an incoming response to a request with the given text and
 * suggestion texts at ItemSpacing 10. The chip groups these responses yield are read back from
 * each item view.
 */
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.AIAssistView.Helpers;
using static TestViews;

/// <summary>Suggestions, the greeting, and a response's own content.</summary>
public class SuggestionTests
{
    [Fact]
    public void ResponsesShowTheirSuggestionsAsChipsAndTheGreetingMakesWay()
    {
        var view = NewView();
        // A greeting custom item must be the list's only entry until an exchange is added, after
        // which it is removed.
        var greeting = new AssistViewCustomItem { Suggestion = new AssistItemSuggestion { Items = [new Suggestion { Text = "Hi" }] } };
        view.AssistItems.Add(greeting);
        Assert.Same(greeting, Assert.Single(Items(view)));
        var (request, _) = AddExchange(view);
        Assert.DoesNotContain(greeting, Items(view));
        view.AssistItems.Add(Respond(request, SuggestionsOrientation.Horizontal, "5", "Why?", "And 3+3?"));
        view.AssistItems.Add(Respond(request, SuggestionsOrientation.Vertical, "6", "Why?"));
        view.AssistItems.Add(Respond(request, SuggestionsOrientation.Horizontal, "7"));
        var style = view.AssistStyle;
        // Index 2 is the first response, because the greeting is gone and AddExchange fills
        // indexes 0 and 1.
        SfChipGroup ChipGroup(int index) => Find<SfChipGroup>(ItemViews(view)[index]).Single();

        var horizontal = ChipGroup(2);
        Assert.True(horizontal.IsVisible);
        // With ItemSpacing 10, horizontal suggestions expect chip margins of (0, 0, 5, 5) in a
        // wrapping row, and vertical ones expect (0, 0, 0, 5) in a column.
        Assert.Equal((new Thickness(0, 0, 5, 5), FlexDirection.Row, FlexWrap.Wrap), (horizontal.ChipPadding, ((FlexLayout)horizontal.ChipLayout).Direction, ((FlexLayout)horizontal.ChipLayout).Wrap));
        var chips = horizontal.ChipLayout.Cast<Border>().ToList();
        // Each suggestion text must become one chip whose label uses the style's suggestion text
        // colour and whose outline uses its stroke thickness.
        Assert.Equal(["Why?", "And 3+3?"], chips.Select(chip => ((Label)chip.Content!).Text));
        Assert.All(chips, chip => Assert.Equal((style.SuggestionTextColor, style.SuggestionStrokeThickness), (((Label)chip.Content!).TextColor, chip.StrokeThickness)));
        var vertical = ChipGroup(3);
        Assert.Equal((new Thickness(0, 0, 0, 5), FlexDirection.Column, 1), (vertical.ChipPadding, ((FlexLayout)vertical.ChipLayout).Direction, vertical.ChipLayout.Count));
        // A response with no suggestions must still carry a chip group, hidden and empty.
        Assert.False(ChipGroup(4).IsVisible);
        Assert.Empty(ChipGroup(4).ChipLayout);
    }

    [Fact]
    public void ARepeatedSuggestionForTheSameRequestIsRefused()
    {
        var view = NewView();
        var request = new AssistItem { Profile = new Profile { UserName = "Ann" }, Text = "Hi" };
        view.AssistItems.Add(request);
        var suggestion = Respond(request, SuggestionsOrientation.Horizontal, "", "Why?");
        // Adding the same suggestion-bearing response twice for one request must leave only the
        // request and one response.
        view.AssistItems.Add(suggestion);
        view.AssistItems.Add(suggestion);
        Assert.Equal(2, Items(view).Count);
    }

    [Fact]
    public void ALabelSetAsContentShowsInItsMessage()
    {
        var view = NewView();
        var label = new SfLabel { Text = "a table" };
        view.AssistItems.Add(new AssistItem { Profile = new Profile { UserName = "Bot" }, IsIncoming = true, Text = "See:", Content = label });
        // A label set as Content must be kept as the message's AssistItemContent and appear in its
        // view as the same object.
        Assert.Same(label, ((ChatMessage)Items(view)[0]).AssistItemContent);
        Assert.Contains(label, Find<SfLabel>(ItemViews(view)[0]));
    }

    [Fact]
    public void ChipsAndActionsAreBuiltWithoutAStyle()
    {
        var view = NewView();
        // With no style at all, the four action icons and the chip must still be built.
        view.AssistStyle = null!;
        var (request, _) = AddExchange(view);
        view.AssistItems.Add(Respond(request, SuggestionsOrientation.Horizontal, "5", "Why?"));
        Assert.Equal(4, Find<ActionIconView>(ItemViews(view)[1]).Count);
        Assert.Equal("Why?", ((Label)Find<SfChipGroup>(ItemViews(view)[2]).Single().ChipLayout.Cast<Border>().Single().Content!).Text);
    }

    /// <summary>
    /// Builds an incoming response from "Bot" to the given request. Each suggestion string becomes
    /// one Suggestion, and ItemSpacing is fixed at 10.
    /// </summary>
    static AssistItem Respond(AssistItem request, SuggestionsOrientation orientation, string text, params string[] suggestions) => new()
    {
        Profile = new Profile { UserName = "Bot" },
        IsIncoming = true,
        RequestItem = request,
        Text = text,
        Suggestion = new AssistItemSuggestion { Items = [.. suggestions.Select(suggestion => new Suggestion { Text = suggestion })], Orientation = orientation, ItemSpacing = 10 },
    };

    /// <summary>A caller's own suggestion.</summary>
    class Suggestion : ISuggestion
    {
        /// <summary>
        /// Defaults to empty, so a suggestion made without text still has a non-null Text.
        /// </summary>
        public string Text { get; set; } = "";

        public ImageSource ImageSource { get; set; } = null!;
    }
}
