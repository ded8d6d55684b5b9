using System;

namespace RustemSoft.Skater
{
  /// <summary>
  /// Object Obfuscation Implemeted using an Attribute
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
  public class Skater_NET_Obfuscator : System.Attribute
  {
    public string filename;
  }
}
