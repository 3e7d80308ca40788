/*
 * Rewrites the XML file named by the first command-line argument in place, dropping every
 * Launch.Addon entry under SimBase.Document whose text mentions cs.sound.dll and appending one new
 * entry with a fixed relative path. Main prints any exception, including a missing argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;

namespace fsx_se_777_migration
{
	class Program
	{
		#region fix_cs_sound
		public static void CleanSoundDllXml(string sSoundDll)
		{
			if (string.IsNullOrEmpty(sSoundDll))
			{
				Console.WriteLine("empty file name");
				return;
			}
			if (!System.IO.File.Exists(sSoundDll))
			{
				Console.WriteLine("cs.sound.dll was not found in your FSX");
				return;
			}
			XDocument aXdoc = XDocument.Load(sSoundDll);


			IEnumerable<XElement> aAddons = from el in aXdoc.Element("SimBase.Document")
										   .Elements("Launch.Addon")
										 select el;


			// The ToArray snapshot keeps removals from disturbing the lazy element enumeration.
			foreach (var aItem in aAddons.ToArray())
			{
				// Value joins all descendant text, so a match inside Path counts.
				if (aItem.Value.Contains("cs.sound.dll"))
					aItem.Remove();
			}

			var record = new XElement("Launch.Addon"
					, new XElement("Name", "ZenvaNix Sound")
					, new XElement("Disabled", "False")
					, new XElement("ManualLoad", "False")
					, new XElement("Path", "ZenvaNix\\bin\\cs.sound.dll"));

			aXdoc.Element("SimBase.Document").Add(record);

			aXdoc.Save(sSoundDll);

		}
		#endregion


		static void Main(string[] args)
		{
			try
			{
				CleanSoundDllXml(args[0]);

			}
			catch (Exception ex)
			{
				Console.WriteLine("{0} Exception", ex);
			}

			Console.WriteLine("Completed, press any key to exit.");
		}
	}
}
