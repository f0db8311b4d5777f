using System;

namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents an attribute that maps a property name to the corresponding HiOrg-Server value.
	/// </summary>
	/// <param name="name">The name of the HiOrg-Server value.</param>
	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	internal class HiOrgAttribute(string name) : Attribute
	{
		/// <summary>
		/// Gets the name of the HiOrg-Server value.
		/// </summary>
		public string Name { get; } = name;
	}
}
