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
			if (_comment == null || _comment.Length == 0)
			this.comment = GetDefaultComment(this.type);
			else
			this.comment = _comment;
		}

		private string GetDefaultComment(int b)
		{
			switch (b)
			{
				case 1:
					return TxtLib.errComment_Soft;
				case 2:
					return TxtLib.errComment_SemiSoft;
				case 3:
					return TxtLib.errComment_Medium;
				case 4:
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
