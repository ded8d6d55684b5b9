/*
 * An attribute for an assembly or class, with one public string field, name.
 */
namespace RustemSoft.Skater
{
	using System;
	using System.Reflection;


	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class)]
	public class Skater_NET_Obfuscator : Attribute {
  	public string name;
  }
}
