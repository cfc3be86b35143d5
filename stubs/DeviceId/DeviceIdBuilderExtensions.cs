// Stands in for the DeviceId packages that carry AddProcessorId and AddMotherboardSerialNumber,
// which are not served here: reads the same facts from Linux's own files.
using System.IO;
using System.Linq;
using DeviceId.Components;

namespace DeviceId
{
	public static class DeviceIdBuilderExtensions
	{
		private const string CpuInfoFile = "/proc/cpuinfo";
		private const string BoardSerialFile = "/sys/class/dmi/id/board_serial";

		/// <summary>
		/// Adds the processor description, leaving out the lines that change between reads (clock speed).
		/// </summary>
		public static DeviceIdBuilder AddProcessorId(this DeviceIdBuilder builder)
		{
			return builder.AddComponent("ProcessorId", new DeviceIdComponent(() =>
				string.Join("\n", ReadLines(CpuInfoFile).Where(line => !line.Contains("MHz")))));
		}

		/// <summary>
		/// Adds the board serial number; no value where the file is absent or unreadable.
		/// </summary>
		public static DeviceIdBuilder AddMotherboardSerialNumber(this DeviceIdBuilder builder)
		{
			return builder.AddComponent("MotherboardSerialNumber", new DeviceIdComponent(() =>
				ReadLines(BoardSerialFile).FirstOrDefault()?.Trim()));
		}

		private static string[] ReadLines(string path)
		{
			try
			{
				return File.ReadAllLines(path);
			}
			catch (IOException)
			{
				return new string[0];
			}
			catch (System.UnauthorizedAccessException)
			{
				return new string[0];
			}
		}
	}
}
