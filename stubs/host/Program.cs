// The host that plays the phone: a console program that starts the app as Android would and delivers typed commands to it.
using System;

namespace AndroidHost
{
	static class Program
	{
		static void Main()
		{
			var phone = new Phone();
			Console.Write(phone.Boot());
			for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
				Console.Write(line.Trim() == "help" ? Phone.Help : phone.Run(line));
		}
	}
}
