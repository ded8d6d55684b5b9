/*
 * Holds an error row of type, description and comment, taking a per-type default comment when none
 * is given, plus a plain code/status pair.
 */
namespace QualaTia.ScanProc
{
	public class ErrorsTableItem
	{
		public int type;
		public string descr;
		public string comment;

		public ErrorsTableItem(int _type, string _descr, string _comment)
		{
			this.type = _type;
			this.descr = _descr;
			// A null or empty comment is replaced; a type outside the four known ones gets an
			// empty string.
			if (_comment == null || _comment.Length == 0)
			this.comment = GetDefaultComment(this.type);
			else
			this.comment = _comment;
		}

		private string GetDefaultComment(int errType)
		{
			switch (errType)
			{
				case Errors.ERRTYPE_SOFT:
					return TxtLib.errComment_Soft;
				case Errors.ERRTYPE_SEMISOFT:
					return TxtLib.errComment_SemiSoft;
				case Errors.ERRTYPE_MEDIUM:
					return TxtLib.errComment_Medium;
				case Errors.ERRTYPE_HARD:
					return TxtLib.errComment_Hard;
				default:
					return "";
			}
		}
	}

	public class ErrorInfo
	{
		public string code;
		public string status;

		public ErrorInfo(string _code, string _status)
		{
			this.code = _code;
			this.status = _status;
		}
	}
}
