/*
 * Holds one displayable value with its group, title, description, unit and optional alarm rule.
 * The value is kept at once as string, long, double and bool fields, tagged with the kind it was
 * last set from. The Set overloads fill the fields that kind implies and choose the display
 * string, and Undef clears them all back to the undefined state. The setters and most accessors
 * lock a per-instance object so a reader sees one consistent set of fields. Implicit conversions
 * let an item be read directly as bool, double or string.
 */
using System;

namespace QualaTia.InfoCells
{
	public class InfoItem
	{
		/// <summary>
		/// Returned by the string conversion while the item is undefined.
		/// </summary>
		public static string UndefinedValueStr;

		/// <summary>
		/// Label arrays are indexed 0 for false and 1 for true, as Set(bool, string[]) expects.
		/// </summary>
		public static string[] strBool_TrueFalse;

		public static string[] strBool_YesNo;

		public static string[] strBool_OnOff;

		public static string strUnknownValue;

		protected object theLocker;

		private bool explorable;

		private InfoProvider provider;

		private string id;

		protected string propGroup;

		protected string propTitle;

		protected string propDescription;

		protected string propMesureUnit;

		/// <summary>
		/// Starts at ivtUndefined, the enum's zero value, so a new item is undefined until a Set
		/// call.
		/// </summary>
		protected InfoItem.SrcDataType ValSrcType;

		protected string valString;

		protected long valLong;

		protected double valDouble;

		protected bool valBool;

		protected AlarmController propAC;

		public bool Explorable
		{
			get
			{
				lock (this.theLocker)
				{
					return this.explorable;
				}
			}
			set
			{
				lock (this.theLocker)
				{
					this.explorable = value;
				}
			}
		}

		public InfoProvider Provider
		{
			get
			{
				return this.provider;
			}
		}

		public string ID
		{
			get
			{
				return this.id;
			}
		}

		public virtual string Group
		{
			get
			{
				lock (this.theLocker)
				{
					return this.propGroup;
				}
			}
			set
			{
				lock (this.theLocker)
				{
					this.propGroup = value;
				}
			}
		}

		public virtual string Title
		{
			get
			{
				lock (this.theLocker)
				{
					return this.propTitle;
				}
			}
			set
			{
				lock (this.theLocker)
				{
					this.propTitle = value;
				}
			}
		}

		public virtual string Description
		{
			get
			{
				lock (this.theLocker)
				{
					return this.propDescription;
				}
			}
			set
			{
				lock (this.theLocker)
				{
					this.propDescription = value;
				}
			}
		}

		public virtual string MesureUnit
		{

			get
			{
				lock (this.theLocker)
				{
					return this.propMesureUnit;
				}
			}
			set
			{
				lock (this.theLocker)
				{
					this.propMesureUnit = value;
				}
			}
		}

		public AlarmController AC
		{
			get
			{
				return this.propAC;
			}
			set
			{
				this.propAC = value;
			}
		}

		/// <summary>
		/// Undefined items and items without a controller never report alarm; otherwise the
		/// controller gets the whole item and reads whichever value it needs.
		/// </summary>
		public bool Alarmed
		{
			get
			{
				if (this.ValSrcType == InfoItem.SrcDataType.ivtUndefined)
				{
					return false;
				}
				else if (this.propAC == null)
				{
					return false;
				}
				else
				{
					return this.propAC.IsValInAlarmZone(this);
				}
			}
		}

		public bool Undefined
		{
			get
			{
				lock (this.theLocker)
				{
					return this.ValSrcType == InfoItem.SrcDataType.ivtUndefined;
				}
			}
		}

		static InfoItem()
		{
			InfoItem.UndefinedValueStr = "-";
			InfoItem.strBool_TrueFalse = new string[]
			{
				"False",
				"True"
			};
			InfoItem.strBool_YesNo = new string[]
			{
				TxtLib.word_no,
				TxtLib.word_yes
			};
			InfoItem.strBool_OnOff = new string[]
			{
				TxtLib.word_off,
				TxtLib.word_on
			};
			InfoItem.strUnknownValue = "???";
		}

		public InfoItem(InfoProvider ip, string itemID, string itemGroup, string itemTitle, string descr, string mUnit, AlarmController ac)
		{
			this.theLocker = new object();
			// NaN matches what Undef stores, so a fresh item has no numeric value.
			this.valDouble = double.NaN;
			this.provider = ip;
			this.id = itemID;
			this.propGroup = itemGroup;
			this.propTitle = itemTitle;
			this.propDescription = descr;
			this.propMesureUnit = mUnit;
			this.propAC = ac;
		}

		/// <summary>
		/// valBool only changes in Set(bool, string[]) and Undef, so after Set(true) then Set(5L)
		/// this still returns true.
		/// </summary>
		public static implicit operator bool(InfoItem ii)
		{
			lock (ii.theLocker)
			{
				return ii.valBool;
			}
		}

		/// <summary>
		/// NaN while undefined; after Set(string) it returns whatever number was stored before.
		/// </summary>
		public static implicit operator double(InfoItem ii)
		{
			lock (ii.theLocker)
			{
				return ii.valDouble;
			}
		}

		public static implicit operator string(InfoItem ii)
		{
			lock (ii.theLocker)
			{
				if (ii.ValSrcType == InfoItem.SrcDataType.ivtUndefined)
                {
					return InfoItem.UndefinedValueStr;
				}
				else
				{
					return ii.valString;
				}
			}
		}

		public void Undef()
		{
			lock (this.theLocker)
			{
				this.ValSrcType = InfoItem.SrcDataType.ivtUndefined;
				this.valString = null;
				this.valLong = 0;
				this.valDouble = double.NaN;
				this.valBool = false;
			}
		}

		public virtual void Set(bool b)
		{
			this.Set(b, InfoItem.strBool_TrueFalse);
		}

		/// <summary>
		/// s needs at least two entries or indexing throws; valLong and valDouble keep their
		/// earlier values.
		/// </summary>
		public virtual void Set(bool b, string[] s)
		{
			lock (this.theLocker)
			{
				this.ValSrcType = InfoItem.SrcDataType.ivtBool;
				this.valBool = b;
				this.valString = s[b ? 1 : 0];
			}
		}

		public virtual void Set(double d)
		{
			// Two decimals by default, e.g. 3.14159 is shown as "3.14" in the current culture.
			this.Set(d, 2);
		}

		/// <summary>
		/// NaN makes the item undefined instead of storing it; otherwise prec sets the decimals,
		/// e.g. 7.0 with prec 3 gives "7.000".
		/// </summary>
		public virtual void Set(double d, int prec)
		{
			if (double.IsNaN(d))
			{
				this.Undef();
			}
			else
			{
				this.Set(d, d.ToString("F" + prec));
			}
		}

		public virtual void Set(double d, string s)
		{
			lock (this.theLocker)
			{
				this.ValSrcType = InfoItem.SrcDataType.ivtDouble;
				this.valDouble = d;
				// Math.Round rounds halves to even here, so 2.5 gives 2 and 3.5 gives 4.
				this.valLong = (long)Math.Round(d);
				this.valString = s;
			}
		}

		public virtual void Set(long i)
		{
			this.Set(i, i.ToString());
		}

		public virtual void Set(long i, string s)
		{
			lock (this.theLocker)
			{
				this.ValSrcType = InfoItem.SrcDataType.ivtLong;
				this.valLong = i;
				// Mirrors the long as a double so the double conversion works for whole-number
				// items too.
				this.valDouble = i;
				this.valString = s;
			}
		}

		/// <summary>
		/// Only the type and string change; the numeric and bool fields keep whatever they held
		/// before.
		/// </summary>
		public virtual void Set(string s)
		{
			lock (this.theLocker)
			{
				this.ValSrcType = InfoItem.SrcDataType.ivtString;
				this.valString = s;
			}
		}

		protected enum SrcDataType
		{
			ivtUndefined,
			ivtString,
			ivtLong,
			ivtDouble,
			ivtBool
		}
	}
}
