using System;

namespace RustemSoft.Skater
{
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
	public class Skater_NET_Obfuscator : Attribute
	{
		public string k; //Do NOT obfuscate this name
	}
}
