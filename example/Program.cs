/*
 * Starts the platform, builds the app with one service named Battery, then prints the root page's
 * title and each list row's label texts.
 */
using System;
using System.Linq;
using BLE.Client;
using Bluetooth;
using Stubs;
using Xamarin.Forms;

PhonePlatform.Start();
var app = new App(new Service { Id = Guid.NewGuid(), Name = "Battery" });

var page = (ContentPage)((NavigationPage)app.MainPage).CurrentPage;
Console.WriteLine(page.Title);
foreach (var cell in ((ListView)page.Content).TemplatedItems)
	Console.WriteLine(string.Join("  ", cell.Descendants().OfType<Label>().Select(label => label.Text)));
