/*
 * Unserializes PHP serialize() output by walking the raw bytes with one cursor, _position, which
 * every parser advances past its whole token. ParseValue peeks at the type letter and dispatches,
 * and ParseArray recurses through it for each key and value. A top-level array becomes a
 * string-keyed dictionary that is copied onto the properties of T; any other value goes through
 * Convert.ChangeType. Type letters other than a, b, d, i, N and s throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace WELVENO.Net.Api.HiOrgServer.Utils
{
	/// <summary>
	/// Provides functionality to unserialize php serialized objects.
	/// </summary>
	internal class PhpHelper
	{
		/// <summary>
		/// Decodes string contents and the text of lengths and numbers. The static entry point sets
		/// it, falling back to UTF-8 when no encoding is given.
		/// </summary>
		internal Encoding Encoding { get; set; } = Encoding.UTF8;

		private readonly IReadOnlyList<byte> _input;
		private int _position;

		#region Constructors

		private PhpHelper(IReadOnlyList<byte> input)
		{
			_input = input;
			_position = 0;
		}

		#endregion Constructors

		#region Public methods

		/// <summary>
		/// Reverts a PHP serialized object to an object (type of <typeparamref name="T"/>).
		/// </summary>
		/// <typeparam name="T">The type of the resulting object.</typeparam>
		/// <param name="serialized">The serialized object.</param>
		/// <param name="encoding">The encoding for the <see cref="string"/> values.</param>
		public static T? Unserialize<T>(IReadOnlyList<byte> serialized, Encoding? encoding = null)
		{
			var helper = new PhpHelper(serialized)
			{
				Encoding = encoding ?? Encoding.UTF8
			};

			return helper.Unserialize<T>();
		}

		#endregion Public methods

		#region Private methods

		private T? Unserialize<T>()
		{
			object? input = ParseValue();
			// Example: the input a:1:{s:2:"id";i:7;} yields the dictionary {"id": 7L}, which takes
			// this branch when T is a class.
			if (input!.GetType() == typeof(Dictionary<string, object>) && typeof(T).IsClass)
			{
				var dict = (Dictionary<string, object>)input;
				var result = Activator.CreateInstance<T>();
				foreach (var prop in typeof(T).GetProperties())
				{
					// Key lookup uses the HiOrg attribute name if one is present and the property
					// name otherwise. Properties with no matching key keep their defaults.
					string name = prop.GetCustomAttribute<HiOrgAttribute>()?.Name ?? prop.Name;
					if (dict.TryGetValue(name, out object? value))
					{
						// Parsed integers are boxed as long, so ChangeType narrows them, for
						// example 7L to an int property.
						prop.SetValue(result, Convert.ChangeType(value, prop.PropertyType));
					}
				}

				return result;
			}

			return (T?)Convert.ChangeType(input, typeof(T));
		}

		private void SkipWhitespace()
		{
			while (_position < _input.Count && char.IsWhiteSpace((char)_input[_position]))
			{
				_position++;
			}
		}

		private void Expect(char expected)
		{
			if (_position >= _input.Count || (char)_input[_position] != expected)
			{
				throw new FormatException($"Expected '{expected}' at position {_position}");
			}

			_position++;
		}

		private string ReadUntil(char stop)
		{
			int start = _position;
			while (_position < _input.Count && (char)_input[_position] != stop)
			{
				_position++;
			}

			// The stop character is consumed but excluded from the result. If it never appears,
			// the cursor ends one past the input and the next Expect throws.
			string result = Encoding.GetString([.. _input.Skip(start).Take(_position - start)]);
			_position++;
			return result;
		}

		private object? ParseValue()
		{
			SkipWhitespace();

			if (_position >= _input.Count)
				throw new FormatException("Unexpected end of input");

			char type = (char)_input[_position];
			return type switch
			{
				'a' => ParseArray(),
				'b' => ParseBool(),
				'd' => ParseDouble(),
				'i' => ParseInt(),
				'N' => ParseNull(),
				's' => ParseString(),
				_ => throw new NotSupportedException($"Unknown serialized type '{type}' at position {_position}"),
			};
		}

		private Dictionary<string, object?> ParseArray()
		{
			Expect('a');
			Expect(':');

			// Length
			string lengthStr = ReadUntil(':');
			if (!int.TryParse(lengthStr, out int length) || length < 0)
				throw new FormatException($"Invalid array length '{lengthStr}'");

			var dict = new Dictionary<string, object?>(StringComparer.Ordinal);

			Expect('{');
			for (int i = 0; i < length; i++)
			{
				object? key = ParseValue();
				object? value = ParseValue();
				// Keys are stored as text, so the integer key i:0 becomes "0". A repeated key
				// overwrites the earlier value.
				dict[key?.ToString() ?? ""] = value;
			}
			Expect('}');

			return dict;
		}

		private bool ParseBool()
		{
			Expect('b');
			Expect(':');
			// 0 or 1
			string numStr = ReadUntil(';');
			// Any text other than exactly "1" reads as false.
			return numStr == "1";
		}

		private double ParseDouble()
		{
			Expect('d');
			Expect(':');
			string numStr = ReadUntil(';');
			if (double.TryParse(numStr, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
				return result;

			throw new FormatException($"Invalid double value '{numStr}'");
		}

		private long ParseInt()
		{
			Expect('i');
			Expect(':');
			string numStr = ReadUntil(';');
			// The int result widens to long on return, so every integer is boxed as long. Parsing
			// as long covers values beyond the int range.
			if (int.TryParse(numStr, NumberStyles.Any, CultureInfo.InvariantCulture, out int result32))
				return result32;

			if (long.TryParse(numStr, NumberStyles.Any, CultureInfo.InvariantCulture, out long result))
				return result;

			throw new FormatException($"Invalid integer value '{numStr}'");
		}

		private object? ParseNull()
		{
			Expect('N');
			Expect(';');
			return null;
		}

		private string ParseString()
		{
			Expect('s');
			Expect(':');
			// Length in bytes
			string lengthStr = ReadUntil(':');
			// The length counts bytes, not characters. For example, s:5:"hello"; takes five bytes,
			// and a multibyte UTF-8 character counts once per byte.
			if (!int.TryParse(lengthStr, out int length) || length < 0)
				throw new FormatException($"Invalid string length '{lengthStr}'");

			// Expect starting quote
			Expect('"');

			// Read raw bytes
			if (_position + length > _input.Count)
				throw new FormatException("Unexpected end of input while reading string data");

			byte[] valueBytes = [.. _input.Skip(_position).Take(length)];
			_position += length;

			// Expect closing quote
			Expect('"');
			Expect(';');

			// Decode using Encoding (not ASCII!)
			return Encoding.GetString(valueBytes);
		}

		#endregion Private methods
	}
}
