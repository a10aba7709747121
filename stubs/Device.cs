// Stand-in for the Bluetooth LE stack and the device it is connected to, held in memory.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bluetooth
{
	public class GattAttribute
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public byte[] Value { get; set; } = new byte[0];
		public Task<byte[]> ReadAsync() => Task.FromResult(Value);
		public Task WriteAsync(byte[] value) => Task.FromResult(Value = value);
	}

	public class Service : GattAttribute
	{
		public List<Characteristic> Characteristics { get; } = new List<Characteristic>();
	}

	public class Descriptor : GattAttribute { }

	[Flags]
	public enum CharacteristicProperties { Read = 0x02, Write = 0x08, Notify = 0x10 }

	public class Characteristic : GattAttribute
	{
		bool updating;
		public CharacteristicProperties Properties { get; set; }
		public List<Descriptor> Descriptors { get; } = new List<Descriptor>();
		public event EventHandler<byte[]> ValueUpdated;
		public Task StartUpdatesAsync() => Task.FromResult(updating = true);
		public Task StopUpdatesAsync() => Task.FromResult(updating = false);

		// Device side: a new value, notified while updates are started.
		public void Send(byte[] value)
		{
			Value = value;
			if (updating)
				ValueUpdated?.Invoke(this, value);
		}
	}
}
