/*
 * Tests drive the app through its pages. Each test shows an app with two services, the second
 * holding one characteristic with one descriptor. It opens a tab by selecting that service,
 * presses buttons by their text and compares the joined label and message texts. Tests call Send
 * on the shared characteristic to push new values.
 */
using System;
using System.Linq;
using BLE.Client;
using Bluetooth;
using Stubs;
using Xamarin.Forms;
using Xunit;

public class AppTests
{
	/// <summary>
	/// A static constructor, so it runs once before the first instance is made.
	/// </summary>
	static AppTests() => PhonePlatform.Start();

	readonly Characteristic characteristic = new Characteristic { Name = "Level", Properties = CharacteristicProperties.Read | CharacteristicProperties.Notify, Descriptors = { new Descriptor() } };

	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts from a freshly shown app.
	/// </summary>
	public AppTests() => PhonePlatform.Show(new App(new Service { Name = "Other" }, new Service { Name = "Battery", Characteristics = { characteristic } }));

	static NavigationPage Navigation => (NavigationPage)Application.Current.MainPage;
	static ListView ServiceList => (ListView)((ContentPage)Navigation.RootPage).Content;

	Page Open(int tab)
	{
		// Selecting the second service pushes a new tabbed page, where tab 0 is the characteristic
		// and tab 1 is its descriptor.
		ServiceList.SelectedItem = ((Service[])ServiceList.ItemsSource)[1];
		return ((TabbedPage)Navigation.CurrentPage).Children[tab];
	}

	/// <summary>
	/// Joins label texts in tree order with bars, and an empty label leaves an empty field, as in
	/// the descriptor's "||".
	/// </summary>
	static string Labels(Element element) => string.Join("|", element.Descendants().OfType<Label>().Select(label => label.Text));

	// Returns the page's labels, then its Messages.
	static string Press(Page page, string button, string answer = null)
	{
		PhonePlatform.Answer = answer;
		((IButtonController)page.Descendants().OfType<Button>().Single(b => b.Text == button)).SendClicked();
		return Labels(page) + "|" + string.Join("|", page.Descendants().OfType<ListView>().Single().ItemsSource.Cast<string>());
	}

	[Fact]
	public void StartsOnServicesPage() =>
		Assert.Equal(new[] { Guid.Empty + "|Other", Guid.Empty + "|Battery" }, ServiceList.TemplatedItems.Select(Labels));

	[Fact]
	public void SelectedServiceOpensCharacteristicThenDescriptor()
	{
		var page = Open(1);
		// Each selection builds new pages, so a second Open returns a different instance.
		Assert.NotSame(page, Open(1));
		Assert.Equal("Descriptor Details", page.Title);
		Assert.Equal("Characteristic Details", Open(0).Title);
		Assert.Equal("Battery", Navigation.CurrentPage.Title);
	}

	[Fact]
	public void CharacteristicPageShowsDetailsAndReads()
	{
		var page = Open(0);
		// With updates off, Send raises no event but sets Value, which Read then returns.
		characteristic.Send(new byte[] { 10, 27 });
		Assert.Equal("Id: " + Guid.Empty + "|Level|Properties: Read, Notify|Permissions: Read, Update|Value: 0A-1B|Read 0A-1B", Press(page, "Read"));
	}

	[Fact]
	public void WriteTakesHexIgnoresBlankAndRejectsOtherText()
	{
		var page = Open(0);
		Press(page, "Write", "0a-1B");
		// The blank answer adds no message, so only the write and the rejection show up.
		Press(page, "Write", " ");
		Assert.EndsWith("Value: 0A-1B|Wrote 0A-1B|Not hex: 0A-zz", Press(page, "Write", "0A-zz"));
		// The rejected input leaves the first write's bytes in place.
		Assert.Equal(new byte[] { 10, 27 }, characteristic.Value);
	}

	[Fact]
	public void UpdatesShowSentValuesOnlyWhileStarted()
	{
		var page = Open(0);
		Press(page, "Start updates");
		characteristic.Send(new byte[] { 3 });
		Press(page, "Stop updates");
		characteristic.Send(new byte[] { 4 });
		// The value 4 sent after stopping never appears, so the shown value stays 03.
		Assert.EndsWith("Value: 03|Updates started|Updated 03|Updates stopped|Updates started", Press(page, "Start updates"));
	}

	[Fact]
	public void DescriptorPageReadsAndWrites()
	{
		var page = Open(1);
		Press(page, "Read");
		// The descriptor starts with empty bytes, so Read logs "Read " with nothing after it.
		Assert.Equal("Id: " + Guid.Empty + "||Value: FF|Read |Wrote FF", Press(page, "Write", "FF"));
	}
}
