/*
 * Builds one identifier string from the processor ID and motherboard serial number, then prints
 * it.
 */
using System;
using DeviceId;

namespace DeviceIdApp {
    class Program {
        static void Main(string[] args) {
            Console.WriteLine(new DeviceIdBuilder()
                .AddProcessorId()
                .AddMotherboardSerialNumber()
                .ToString());
        }
    }
}
