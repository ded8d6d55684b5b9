using System;
using System.Collections;

namespace GarroTo.Controls.Diagrams
{
	/// <summary>
	/// This class is a DataStore for diagram UI controls to draw pictures based on the data it's contents
	/// </summary>
	public class DataChannel
	{
        /// <summary>
        /// Maximal scaling value
        /// </summary>
        public double MaxVal = 1;

        /// <summary>
        /// Minimal scaling value
        /// </summary>
        public double MinVal;

        /// <summary>
        /// Reference picks
        /// </summary>
        public ArrayList Picks;
        /// <summary>
        /// Time scale length (i.e. 60 seconds) 
        /// </summary>
        public double scaleLength;

        /// <summary>
        /// Channel caption
        /// </summary>
        public string scaleTitle;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scaleLen">scale width in seconds</param>
        /// <param name="title">diagram title</param>
		public DataChannel(double scaleLen, string title) 
		{
            scaleLength = scaleLen;
            scaleTitle = title;
            Picks = new ArrayList();
		}

        /// <summary>
        /// Adds one pick to the graph
        /// </summary>
        /// <param name="str">measurement value string representation</param>
        /// <param name="val">measurement value</param>
        /// <param name="arg">measurement time (MUST BE PRECISE!!!)</param>
        public void AddPick(string str, double val, double arg)
        {
            if (Picks.Count == 0) {
                MinVal = val;
                MaxVal = val + Math.Abs(val * 0.1);
            }
            else if (MinVal > val) {
                MinVal = val;
            }
            else if (MaxVal < val) {
                MaxVal = val;
            }
            Picks.Add(new Pick(str, val, arg));
            while (Picks.Count > 2 && arg - GetArg(1) > scaleLength) {
                Picks.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns time stamp of the pick on specidefied index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetArg(int index)
        {
            if (index >=0 && index < Picks.Count) {
                return ((Pick)Picks[index]).arg;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Returns value of the pick on specidefied index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetVal(int index)
        {
            if (index >=0 && index < Picks.Count) {
                return ((Pick)Picks[index]).val;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Returns value string representation of pick on speciefied index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetValStr(int index)
        {
            if (index >=0 && index < Picks.Count) {
                return ((Pick)Picks[index]).str;
            } else {
                return "";
            }
        }
    }
}
