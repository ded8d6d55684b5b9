/*
 * Defines an attribute for classes or assemblies that carries one public string field, s.
 */
using System;
namespace RustemSoft.Skater{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
	public class Skater_NET_Obfuscator : System.Attribute{
        public string s;
    }
}
