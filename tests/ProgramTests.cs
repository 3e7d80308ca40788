/*
 * Checks that CleanSoundDllXml rewrites a Windows-1252 addon XML in place so that only the
 * cs.sound.dll entry gets a new Name and Path, and that an empty or missing path produces console
 * messages instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace fsx_se_777_migration
{
	public class ProgramTests
	{
		[Fact]
		public void CleanSoundDllXml_ReplacesCsSoundAddon()
		{
			string sFile = Path.GetTempFileName();
			// The accented name checks that Windows-1252 text survives the rewrite, and the second
			// addon starts with no Name element.
			File.WriteAllText(sFile, "<?xml version=\"1.0\" encoding=\"Windows-1252\"?><SimBase.Document>"
				+ "<Launch.Addon><Name>Café</Name><Path>other.dll</Path></Launch.Addon>"
				+ "<Launch.Addon><Path>old\\cs.sound.dll</Path></Launch.Addon></SimBase.Document>", Encoding.GetEncoding(1252));

			Program.CleanSoundDllXml(sFile);

			XDocument aXdoc = XDocument.Load(sFile);
			var aAddons = aXdoc.Root.Elements("Launch.Addon");
			// The order is kept: the untouched addon stays first.
			Assert.Equal(new[] { "Café", "ZenvaNix Sound" }, aAddons.Select(el => (string)el.Element("Name")));
			Assert.Equal(new[] { "other.dll", "ZenvaNix\\bin\\cs.sound.dll" }, aAddons.Select(el => (string)el.Element("Path")));
		}

		[Fact]
		public void CleanSoundDllXml_ReportsEmptyAndMissingFile()
		{
			var aOut = new StringWriter();
			// Capturing the console lets the test compare each message exactly, one line per call,
			// in call order.
			Console.SetOut(aOut);

			Program.CleanSoundDllXml("");
			Program.CleanSoundDllXml(Path.Combine(Path.GetTempPath(), "missing", "dll.xml"));

			Assert.Equal("empty file name" + Environment.NewLine + "cs.sound.dll was not found in your FSX" + Environment.NewLine, aOut.ToString());
		}
	}
}
