/*
 * Checks that PhpHelper.Unserialize maps PHP-serialized arrays onto properties, and that malformed
 * input throws FormatException or NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WELVENO.Net.Api.HiOrgServer.Utils;
using Xunit;

namespace WELVENO.Net.Api.HiOrgServer.Tests
{
	public class PhpHelperTests
	{
		public class Sample
		{
			[HiOrg("name")]
			public string? Name { get; set; }

			public int Count { get; set; }

			public Dictionary<string, object?>? Inner { get; set; }
		}

		[Fact]
		public void Unserialize_ReadsNestedArraysAndMultibyteStrings()
		{
			// String lengths count UTF-8 bytes, so the four-letter name with ö is s:5. Integer
			// keys come back as the strings 0 and 1, and d:1.5 comes back as a double.
			var sample = PhpHelper.Unserialize<Sample>(Encoding.UTF8.GetBytes("a:3:{s:4:\"name\";s:5:\"Jörg\";s:5:\"Count\";i:7;s:5:\"Inner\";a:2:{i:0;s:2:\"ä\";i:1;a:1:{s:1:\"x\";d:1.5;}}}"))!;

			Assert.Equal("Jörg", sample.Name);
			Assert.Equal(7, sample.Count);
			Assert.Equal("ä", sample.Inner!["0"]);
			Assert.Equal(1.5, ((Dictionary<string, object?>)sample.Inner["1"]!)["x"]);
		}

		[Theory]
		[InlineData("s:1:\"ä\";")]
		[InlineData("a:2:{i:0;i:1;}")]
		[InlineData("i:x;")]
		[InlineData("O:8:\"stdClass\":0:{}")]
		public void Unserialize_MalformedInput_Throws(string serialized)
		{
			var ex = Record.Exception(() => PhpHelper.Unserialize<Sample>(Encoding.UTF8.GetBytes(serialized)));

			Assert.True(ex is FormatException or NotSupportedException, ex?.ToString());
		}
	}
}
