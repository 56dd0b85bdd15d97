using Connect.Library;
using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.Host;
using static ZensaVex.Tests.AppFixture;

namespace ZensaVex.Tests;

/// <summary>Rules in the command classes that need no controller, on the pages as the app opens them.</summary>
[Collection("App")]
public class CommandRulesTests(AppFixture app)
{
    [Theory]
    [InlineData("", "", "ValueCannotBeBlank")]
    [InlineData("10.0.0.300", "", "ValueNotAValidIPAddress")]
    [InlineData("10.0.0.2", "10.0.x.3", "ValueNotAValidIPAddress")]
    [InlineData("10.1.0.2", "10.2.0.3", "InvalidIPRange")]
    public async Task DiscoverRefusesABadRangeWithItsAlert(string start, string end, string message)
    {
        await OpenDiscoverAsync();
        Screen.Set("StartAddress", start);
        Screen.Set("EndAddress", end);
        // Counted before the command, so NextDialog sees only the alert this range raises.
        int shown = StandIn.Shown.Count;

        Screen.Run("DiscoverCommand");

        ShownDialog alert = await NextDialog(shown);
        Assert.Equal(DisplayStrings.Discover, alert.Title);
        Assert.StartsWith(message, alert.Message);
        // A refused range keeps the user on DiscoverView.
        Assert.IsType<Views.DiscoverView>(Screen.Page);
    }

    [Fact]
    public async Task SettingsThatWereNeverReadAreNotSaved()
    {
        // Taken from the services instead of opened on a page, so GetAsync never ran and there is
        // nothing read to save.
        var commands = (CommandClasses.SettingsViewModelCommands)Screen.Services.GetRequiredService<ISettingsViewModelCommands>();
        int shown = StandIn.Shown.Count;

        Assert.False(await commands.SaveAsync());

        ShownDialog alert = await NextDialog(shown);
        Assert.Equal(DisplayStrings.SaveSettingsError, alert.Message);
    }
}
