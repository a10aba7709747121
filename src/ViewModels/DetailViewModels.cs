/*
 * View models for the characteristic and descriptor detail tabs. The shared base keeps an
 * attribute's last known bytes, reads and writes the attribute through commands, and logs each
 * action in Messages. Show is the one path that stores new bytes, refreshes the bindings and logs
 * the action. The characteristic subclass also toggles value updates and passes each update into
 * Show.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Bluetooth;
using Xamarin.Forms;

namespace BLE.Client.ViewModels
{
	public abstract class AttributeDetailViewModel : BindableObject
	{
		/// <summary>
		/// Last bytes shown; it starts as the attribute's value and changes only through Show.
		/// </summary>
		byte[] value;

		protected AttributeDetailViewModel(GattAttribute attribute)
		{
			value = attribute.Value;
			ReadCommand = new Command(async () => Show(await attribute.ReadAsync(), "Read "));
			WriteCommand = new Command(async () =>
			{
				var answer = await Application.Current.MainPage.DisplayPromptAsync("Write", "Hex bytes, like 0A-1B");
				// A null or whitespace answer does nothing: no write and no message.
				if (string.IsNullOrWhiteSpace(answer))
					return;
				var parts = answer.Split('-');
				var bytes = new byte[parts.Length];
				// Each dash-separated part must parse as hex, so "0a-1B" gives {10, 27}, while
				// "0A-zz" fails on zz and returns before any write.
				for (var i = 0; i < parts.Length; i++)
					if (!byte.TryParse(parts[i], NumberStyles.HexNumber, null, out bytes[i]))
					{
						Messages.Add("Not hex: " + answer);
						return;
					}
				// Shows the parsed bytes after the write rather than re-reading the attribute.
				await attribute.WriteAsync(bytes);
				Show(bytes, "Wrote ");
			});
		}

		public ObservableCollection<string> Messages { get; } = new ObservableCollection<string>();
		public Command ReadCommand { get; }
		public Command WriteCommand { get; }
		/// <summary>
		/// Uppercase hex joined by dashes, so {10, 27} gives "0A-1B" and an empty array gives an
		/// empty string.
		/// </summary>
		protected string HexValue => BitConverter.ToString(value);

		protected void Show(byte[] bytes, string action)
		{
			// The bytes must be stored before the change is raised, so bound getters such as
			// CharacteristicValue read the new value.
			value = bytes;
			OnPropertyChanged(null); // null: all properties
			Messages.Add(action + HexValue);
		}
	}

	public class CharacteristicDetailViewModel : AttributeDetailViewModel
	{
		/// <summary>
		/// Flips only after the start or stop call completes, so the button text follows the
		/// finished call.
		/// </summary>
		bool updating;

		public CharacteristicDetailViewModel(Characteristic characteristic) : base(characteristic)
		{
			Characteristic = characteristic;
			// Every update event from the characteristic goes through Show with the prefix
			// "Updated ".
			characteristic.ValueUpdated += (sender, value) => Show(value, "Updated ");
			ToggleUpdatesCommand = new Command(async () =>
			{
				await (updating ? characteristic.StopUpdatesAsync() : characteristic.StartUpdatesAsync());
				updating = !updating;
				OnPropertyChanged(nameof(UpdateButtonText));
				Messages.Add(updating ? "Updates started" : "Updates stopped");
			});
		}

		public Characteristic Characteristic { get; }
		public string CharacteristicValue => HexValue;
		public Command ToggleUpdatesCommand { get; }
		public string UpdateButtonText => updating ? "Stop updates" : "Start updates";

		/// <summary>
		/// Flag names with Notify renamed, so Read | Notify gives "Read, Update".
		/// </summary>
		public string Permissions => Characteristic.Properties.ToString().Replace("Notify", "Update");
	}

	public class DescriptorDetailViewModel : AttributeDetailViewModel
	{
		public DescriptorDetailViewModel(Descriptor descriptor) : base(descriptor) => Descriptor = descriptor;

		public Descriptor Descriptor { get; }
		public string DescriptorValue => HexValue;
	}
}
