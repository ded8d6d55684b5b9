/*
 * Polls a diagnostic device for stored fault codes on each StepOnce call, keeps the latest list
 * and count under ScanDataLocker, and turns them into an RTF report through a table that maps each
 * code to a severity and texts. Derived classes do the device work through four abstract methods:
 * InitErrorsTable fills the table from the constructor, ReadErrors fetches codes, and
 * ReadyToResetErrors with ExecuteResetErrors clear them. StepOnce makes the device calls: a reset
 * asked for through ResetErrors is handled first and ends that step, otherwise the current
 * ScanMode chooses between a presence check and a full read. Results feed two info items, an
 * errors-detected flag and the time of first detection, which the class exposes as an info
 * provider. AddOBDErrors2ErrorsTable supplies a shared table of generic P-codes.
 */
using System;
using System.Collections;
using QualaTia.InfoCells;
using QualaTia;
using QualaTia.ScanProc;
using GarroTo.Tools;

namespace QualaTia.ScanProc
{
	/// <summary>Severity of an error as the errors table gives it (ErrorsTableItem.type)</summary>
	public enum ErrorStatus
	{
		/// <summary>
		/// Each member takes the number of an ERRTYPE constant, so casting a table item's type to
		/// ErrorStatus gives Error for 4, Sporadic for 3, New for 2 and Forgot for 1;
		/// ERRTYPE_UNDEFINED (0) has no member, and casting it yields an unnamed value 0.
		/// </summary>
		Error = Errors.ERRTYPE_HARD,
		Sporadic = Errors.ERRTYPE_MEDIUM,
		/// <summary>
		/// New sits on ERRTYPE_SEMISOFT (2), which is the severity most entries of the OBD table
		/// below use.
		/// </summary>
		New = Errors.ERRTYPE_SEMISOFT,
		/// <summary>
		/// Forgot is the lowest named severity, value 1; anything at 0 falls outside this enum.
		/// </summary>
		Forgot = Errors.ERRTYPE_SOFT,
	}

	/// <summary>
	/// Abstract base: a subclass must provide InitErrorsTable, ReadErrors, ExecuteResetErrors and
	/// ReadyToResetErrors, while the scan loop, mode switch, reset hand-shake and report live here.
	/// Public fields such as errorsCount, errorInfo and errorsClearFinished are written under
	/// ScanDataLocker, so readers on another thread should take the same lock when they need a
	/// consistent pair.
	/// </summary>
	public abstract class Errors: ScanProcessor, InfoProvider
	{
		/// <summary>
		/// Chosen through SetScanMode; StepOnce switches on it each step. DetectErrors mode only
		/// refreshes the detected flag and keeps errorsCount at 0, ReadErrors mode also replaces
		/// errorInfo and errorsCount.
		/// </summary>
		public enum ScanMode
		{
			// сканирование для выявления наличия ошибок (без считывания и анализа)
			DetectErrors = 0,

			// полное считывание ошибок
			ReadErrors = 1,
		};

		/// <summary>
		/// Outcome of the last reset request as StepOnce sets it: Successed when ExecuteResetErrors
		/// returns true, Failed when it returns false, NotReady when ReadyToResetErrors refused.
		/// NotSend is never assigned by StepOnce.
		/// </summary>
		public enum ErrorsClearResult
		{
			NotSend,
			Successed,
			NotReady,
			Failed,
		}

		/// <summary>
		/// Severity scale stored in each ErrorsTableItem; the four non-zero values are the numbers
		/// behind ErrorStatus, rising from SOFT (1) to HARD (4).
		/// </summary>
		public const int ERRTYPE_UNDEFINED	= 0;
		public const int ERRTYPE_SOFT		= 1;
		public const int ERRTYPE_SEMISOFT	= 2;
		public const int ERRTYPE_MEDIUM		= 3;
		public const int ERRTYPE_HARD		= 4;

		/// <summary>
		/// Fallback item the report uses for any code that has no entry in errorsTable; its type is
		/// ERRTYPE_UNDEFINED and it carries a hint text, so the report prints that hint in italics
		/// for every unknown code.
		/// </summary>
		public ErrorsTableItem  errorUndefinedError;

		// ссылка на таблицу возможных ошибок
		public Hashtable		errorsTable = new Hashtable();

		// количество обнаруженных ошибок
		public int				errorsCount;

		// массив обнаруженных ошибок
		public ErrorInfo[]		errorInfo = new ErrorInfo[256];

		// был ли первый опрос ошиок (для того, чтобы при 0-вом
		// количестве ошиок можно было заархивировать этот факт)
		public bool				errorsFirstReadSuccessed;


		// режим работы процессора (по умолчанию полное считывание ошибок)
		ScanMode				sm = ScanMode.ReadErrors;

		/// <summary>
		/// Called once from the base constructor. By C# rules an override runs before the derived
		/// class's constructor body, so it can use the derived class's field initializers but not
		/// values that body sets. Must fill the passed table; keys are looked up with the code
		/// strings ReadErrors returns.
		/// </summary>
		protected abstract void InitErrorsTable(ref Hashtable errTable);

		// чтение маркировки ошибок из ЭБУ
		// возвращает: < 0 - ошибка чтения ошибок
		//          >= 0 - количество прочитанных ошибок
		protected abstract int ReadErrors(ref ErrorInfo[] ei);

		// сброс ошибок... если операция прошла удачно - true
		protected abstract bool ExecuteResetErrors();

		// просто готовность сбросить ошибки
		protected abstract bool ReadyToResetErrors();

		// внутренние переменные для обеспечения сброса ошибок
		public bool				errorsClearFinished = false;
		/// <summary>
		/// Starts at Successed, so a caller that reads it before any reset request sees success;
		/// errorsClearFinished, not this value, tells whether a request has completed.
		/// </summary>
		public ErrorsClearResult errorsClearResult = ErrorsClearResult.Successed;
		/// <summary>
		/// Set by ResetErrors and cleared by StepOnce once the reset has been tried; it is checked
		/// and cleared outside the lock, so only the StepOnce thread should clear it.
		/// </summary>
		bool					requestReset = false;

		// информационные посудины
		protected InfoCollection			InfoItems = new InfoCollection();
		
		/// <summary>
		/// Yes/no item for whether the last successful read or check found any code; its
		/// BoolAlarmController is built with true.
		/// </summary>
		protected BoolInfoItem	iiErrorsDetected;
		/// <summary>
		/// Time of the first detection; SetStateDetectErrorsOn writes it only while it is still
		/// undefined, so later detections keep the original time.
		/// </summary>
		protected TimeInfoItem	iiErrorDetTime;

		/// <summary>
		/// Order matters: the fallback item exists before InitErrorsTable runs, and the info items
		/// are created after the table is filled.
		/// </summary>
		public Errors()
		{
			// Built before InitErrorsTable so a table initialiser could already refer to it.
			errorUndefinedError = new ErrorsTableItem(ERRTYPE_UNDEFINED,
				"Неизвестная ошибка",
				"Не найдена расшифровка данного кода ошибки. За расшифровкой кода обратитесь к документации производителя автомобиля");
	
			// errorsTable already holds an empty Hashtable from its field initialiser, so the
			// override adds to that instance; passing by ref also lets it swap in another table.
			InitErrorsTable(ref errorsTable);

			// Group and title strings come from TxtLib; the empty string is passed in the fifth
			// position for both items.
			iiErrorsDetected = new BoolInfoItem(this, "ErrorDetected",
				TxtLib.groupInfoItem_Diag, TxtLib.titleInfoItem_Errors_ErrorDetected, "",
				InfoItem.strBool_YesNo, new BoolAlarmController(true));

			// The last argument is null here, unlike the detected flag, which gets an alarm
			// controller.
			iiErrorDetTime = new TimeInfoItem(this, "ErrorDetTime",
				TxtLib.groupInfoItem_Diag, TxtLib.titleInfoItem_Errors_ErrorDetTime, "",
				null);			

			// Both items go into the one InfoItems collection, which serves as both the full and
			// the live list of the provider.
			InfoItems.Add(iiErrorsDetected);
			InfoItems.Add(iiErrorDetTime);
		}		

		// установка режима (с блокировкой для защиты от перезаписи извне данных,
		// производимой ПОЛНОСТЬЮ)
		public void SetScanMode(ScanMode sm)
		{
			// Unchanged mode returns without touching the lock or clearing anything.
			if (this.sm == sm)
				return;

			// Held so the mode change and the cleared count are seen together by anything else
			// that takes ScanDataLocker, such as the scan step swapping in new results.
			lock (ScanDataLocker)
			{
				// Only a switch into DetectErrors clears data; a switch back to ReadErrors leaves
				// errorsCount at 0 until the next full read sets it.
				if (sm == ScanMode.DetectErrors)
				{
					// Zeroing the count hides the previous list from GetAsRTFReport, whose loop
					// runs to errorsCount, while the errorInfo array itself stays in place.
					errorsCount = 0;
				}

				// Takes effect on the next StepOnce, which reads sm without the lock.
				this.sm = sm;
			}
		}

		// сбор информации об ошибках в случае активного состояния флага
		// детектирования ошибок (диагностический лед уже зажжен)
		protected virtual bool DetectErrors(Sensor snsDetected)
		{
			// Scratch buffer of 255 slots, only used to get a count; the codes read into it are
			// dropped when the method returns.
			ErrorInfo[] err = new ErrorInfo[255];
			// A negative result means the read failed; zero or more is the number of codes found.
			int errCount = ReadErrors(ref err);
			// Zero counts as a successful read with nothing found, so the flag is set to false
			// rather than left alone.
			if (errCount >= 0)
			{
				// Example: a read of 3 codes sets the sensor to true, a read of 0 sets it to
				// false.
				snsDetected.Value = errCount > 0;
				return true;
			}

			// On a failed read the sensor keeps the false it was created with, and StepOnce skips
			// the state update, so the info items keep their previous values.
			return false;
		}

		#region IInfoProvider Members

		/// <summary>
		/// Fixed identifier shared by every subclass, since none of them can override it here.
		/// </summary>
		public string InfoProviderID
		{
			get { return "QualaTia.Errors"; }
		}

		/// <summary>
		/// Both the full and the live list return the same collection of two items.
		/// </summary>
		public InfoCollection InfoProviderAllItems
		{
			get { return InfoItems; }
		}

		public InfoCollection InfoProviderLiveItems
		{
			get { return InfoItems; }
		}

		#endregion

		/// <summary>
		/// Called repeatedly by the scanning loop; each call does at most one device operation,
		/// either the pending reset or one detect or read pass.
		/// </summary>
		public override void StepOnce()
		{
			// может, что-то подсобралось по части сброса ошибок?
			if (requestReset)
			{
				// The readiness check comes first; when it fails, ExecuteResetErrors is not called
				// at all and the request is still consumed.
				if (ReadyToResetErrors())
				{
					// True from the subclass means the device accepted the clear.
					if (ExecuteResetErrors())
					{
						// The result is written before errorsClearFinished turns true, so a caller
						// that sees the finished flag also sees the matching result.
						errorsClearResult = ErrorsClearResult.Successed;
					}
					else
					{
						errorsClearResult = ErrorsClearResult.Failed;
					}
				}
				else
				{
					// Example: ResetErrors is called while the device is busy; the next step
					// stores NotReady, marks the request finished and clears it, so the caller
					// must call ResetErrors again to retry.
					errorsClearResult = ErrorsClearResult.NotReady;
				}

				// Only the finished flag is set under the lock; the caller that polls it takes the
				// same lock in ResetErrors.
				lock (ScanDataLocker)
				{
					errorsClearFinished = true;
				}

				// Cleared after finishing so a new ResetErrors call made during this step is not
				// lost before the flag is reset; a call made in between still returns early
				// because the flag is set.
				requestReset = false;

				// не более одного обращения к прибору за раз!
				return;
			}

			// sm is read once per step; a mode change during the read applies from the next step.
			switch (sm)
			{
				case ScanMode.DetectErrors:
				{
					// Starts false so a failed detection leaves a known value; DetectErrors writes
					// its result into Value.
					Sensor snsDetected = new Sensor(false);
					// The state update runs only when the detection read succeeded; it is called
					// here without ScanDataLocker, unlike the full-read branch.
					if (DetectErrors(snsDetected))
						SetStateDetectErrorsOn((bool)snsDetected);
					break;
				}
				case ScanMode.ReadErrors:
				{
					// Fresh 256-slot buffer each pass so the array other threads may be reading is
					// never filled in place; it is swapped in whole under the lock below.
					ErrorInfo[] deiErrorInfo = new ErrorInfo[256];
					// далее все operations могут занять довольно много времени и ошибок
					int errc = ReadErrors(ref deiErrorInfo);

					// The slow device read above runs outside the lock, and only the cheap swap of
					// array and count is locked.
					lock (ScanDataLocker)
					{
						// The new array is installed even when the read failed; with errorsCount
						// forced to 0 the report then shows no entries.
						this.errorInfo		= deiErrorInfo;
						this.errorsCount	= errc;

						// Negative means the read failed: the count is clamped to 0, and
						// errorsFirstReadSuccessed and the info items are left as they were.
						if (errorsCount < 0)
						{
							errorsCount = 0;
						}
						else
						{
							// Set on any non-negative result, including 0, so a first read with no
							// codes still counts as a successful poll.
							this.errorsFirstReadSuccessed = true;

							// сообщим об ошибках!
							SetStateDetectErrorsOn(errorsCount > 0);
						}
					}

					break;
				}
			}
		}

		/// <summary>
		/// Shared by both scan modes to push the result into the two info items.
		/// </summary>
		void SetStateDetectErrorsOn(bool detected)
		{
			// Written on every successful pass, so the flag follows the latest result in both
			// directions.
			iiErrorsDetected.Set(detected);

			// Undefined guards the timestamp so only the first true after the item is undefined is
			// recorded; false never clears it.
			if (detected && iiErrorDetTime.Undefined)
			{
				iiErrorDetTime.Set(DateTime.Now);
			}
		}

		// если этот метод возвращает true, коды ошибок и
		// прочие детали будут отображаться в статус-баре,
		// а так же будут выводиться в отчет об ошибках,
		// если вернет false - не будут
		public virtual bool AreErrCodesDisplayable()
		{
			// Subclasses return false to hide codes; GetAsRTFReport then prints statuses and
			// descriptions without the code line.
			return true;
		}

		// просьба выполнить сброс ошибок
		public void ResetErrors()
		{
			// A second request while one is pending is ignored, and errorsClearFinished is not
			// reset again.
			if (requestReset)
				return;

			// Both flags change together under the lock so StepOnce never sees a request whose
			// finished flag is still true from the last one.
			lock (ScanDataLocker)
			{
				// Callers wait for this to turn true, then read errorsClearResult.
				errorsClearFinished = false;
				requestReset = true;
			}
		}

		public string GetAsRTFReport()
		{
			// Taken once so the heading shows one moment; the format gives a two-digit day,
			// abbreviated month name, four-digit year and 24-hour time.
			DateTime now = DateTime.Now;

			// Text parts pass through StrUtils.String2RTF while the control words are added as raw
			// strings, so only the text is converted.
			string res =
				"\\ul\\b" + StrUtils.String2RTF(TxtLib.word_ErrorsReport) + "\\b0\\ul0" +
				StrUtils.String2RTF("\n" + now.ToString("dd MMM yyyy, HH:mm")) + "\\par ";

			// Runs over errorsCount, not the array length; with a count of 0 the report has only
			// the heading and the signature.
			for (int i=0; i<errorsCount; i++)
			{
				// Hashtable returns null for a key it does not hold; when the code is a string, it
				// matches only an identical key, including case.
				ErrorsTableItem eti = (ErrorsTableItem)errorsTable[this.errorInfo[i].code];

				// Example: codes P0301 and P0363 read; P0301 finds its MEDIUM entry with an empty
				// comment, P0363 has no entry and gets errorUndefinedError, whose comment is
				// printed in italics.
				if (eti == null)
					eti = errorUndefinedError;

				// The code line is bold and printed only when the subclass allows codes to be
				// shown.
				if (this.AreErrCodesDisplayable())
					res += "\\b" + StrUtils.String2RTF("\n" + TxtLib.word_ErrorCode + ": " + this.errorInfo[i].code) + "\\b0";

				// A status that is empty or only whitespace is left out; a non-empty one is
				// printed bold under the code.
				if (errorInfo[i].status.Trim().Length > 0)
					res += "\\b" + StrUtils.String2RTF("\n" + TxtLib.word_State + ": " + this.errorInfo[i].status) + "\\cf0\\b0";

				// The description is always printed; the comment follows in italic colour 10 only
				// when it has any characters, and each entry ends with a paragraph break.
				res += StrUtils.String2RTF("\n" + eti.descr) +
					(eti.comment.Length > 0 ? "\\i\\cf10" + StrUtils.String2RTF("\n" + eti.comment) + "\\cf0\\i0" : "") + "\\par ";
			}

			// Signature in colour 8 at the small font after a short rule line; no \par follows it.
			res += "\\cf8\\fs13 " + StrUtils.String2RTF("\n____________\n" + TxtLib.signErrorsReport);

            return res;
		}



		#region OBD-2 Errors Table

		/// <summary>
		/// Adds the generic P-codes to the given table with Hashtable.Add, which throws
		/// ArgumentException for a key already present; calling it twice on one table, or after a
		/// subclass already added one of these codes, stops with that exception. Each entry gives a
		/// severity constant, a description and a second text that is empty for most codes.
		/// </summary>
		protected void AddOBDErrors2ErrorsTable(ref Hashtable errTable)
		{
			// Holds an entry with ERRTYPE_UNDEFINED, so a device that reports P0000 gets a
			// description from the table rather than the fallback item.
			errTable.Add("P0000", new ErrorsTableItem(ERRTYPE_UNDEFINED, "Ошибки не найдены",
				""));

		// P0001 to P0009 all use ERRTYPE_SEMISOFT, the severity behind ErrorStatus.New.
		errTable.Add("P0001", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Регулятор уровня топлива - обрыв",
				""));

		errTable.Add("P0002", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Регулятор уровня топлива - выход за диапазон",
				""));

		errTable.Add("P0003", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Регулятор уровня топлива - низкий уровень",
				""));

		errTable.Add("P0004", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Регулятор уровня топлива - высокий уровень",
				""));

		errTable.Add("P0005", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Клапан отключения топлива - обрыв",
				""));

		errTable.Add("P0006", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Клапан отключения топлива - низкий уровень",
				""));

		errTable.Add("P0007", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Клапан отключения топлива - высокий уровень",
				""));

		errTable.Add("P0008", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка позиционирования двигателя (банк1)",
				""));

		errTable.Add("P0009", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка позиционирования двигателя (банк2)",
				""));

		// P0010 to P0029 stay at ERRTYPE_SEMISOFT; several neighbouring codes here share the same
		// description text, so the report cannot tell them apart except by the code line.
		errTable.Add("P0010", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 1, передний) - ошибка",
				""));

		errTable.Add("P0011", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 1, передний) - неправильный сигнал",
				""));

		errTable.Add("P0012", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 1, передний) - неправильный сигнал",
				""));

		errTable.Add("P0013", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 1, передний) - ошибка",
				""));

		errTable.Add("P0014", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 1, задний) - неправильный сигнал",
				""));

		errTable.Add("P0015", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 1, задний) - неправильный сигнал",
				""));

		errTable.Add("P0016", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Несоответствие сигналов датчика коленчатого вала и датчика распределительного вала (банк 1, датчик А)",
				""));

		errTable.Add("P0017", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Несоответствие сигналов датчика коленчатого вала и датчика распределительного вала (банк 1, датчик B)",
				""));

		errTable.Add("P0018", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Несоответствие сигналов датчика коленчатого вала и датчика распределительного вала (банк 2, датчик А)",
				""));

		errTable.Add("P0019", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Несоответствие сигналов датчика коленчатого вала и датчика распределительного вала (банк 2, датчик B)",
				""));

		errTable.Add("P0020", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 2, передний) - ошибка",
				""));

		errTable.Add("P0021", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 2, передний) - неправильный сигнал",
				""));

		errTable.Add("P0022", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 2, передний) - неправильный сигнал",
				""));

		errTable.Add("P0023", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 2, передний) - ошибка",
				""));

		errTable.Add("P0024", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 2, задний) - неправильный сигнал",
				""));

		errTable.Add("P0025", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик распределительного вала (банк 2, задний) - неправильный сигнал",
				""));

		errTable.Add("P0026", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впускным клапаном (банк 1) - выход за диапазон",
				""));

		errTable.Add("P0027", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление выпускным клапаном (банк 1) - выход за диапазон",
				""));

		errTable.Add("P0028", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впускным клапаном (банк 2) - выход за диапазон",
				""));

		errTable.Add("P0029", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление выпускным клапаном (банк 2) - выход за диапазон",
				""));

		// P0030 to P0032 drop to ERRTYPE_SOFT, the lowest named severity (ErrorStatus.Forgot),
		// although later oxygen-sensor circuit codes use SEMISOFT.
		errTable.Add("P0030", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность цепи датчика кислорода 1, банк 1",
				""));

		errTable.Add("P0031", new ErrorsTableItem(ERRTYPE_SOFT, "Низкое напряжение в цепи датчика кислорода 1, банк 1",
				""));

		errTable.Add("P0032", new ErrorsTableItem(ERRTYPE_SOFT, "Высокое напряжение в цепи датчика кислорода 1, банк 1",
				""));

		// P0033 is SEMISOFT while the next two codes of the same group use MEDIUM, so severity is
		// set per code, not per group.
		errTable.Add("P0033", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выпускной клапан турбины - ошибка",
				""));

		// P0034 and P0035 use ERRTYPE_MEDIUM (3), which ErrorStatus calls Sporadic.
		errTable.Add("P0034", new ErrorsTableItem(ERRTYPE_MEDIUM, "Выпускной клапан турбины - низкий уровень",
				""));

		errTable.Add("P0035", new ErrorsTableItem(ERRTYPE_MEDIUM, "Выпускной клапан турбины - высокий уровень",
				""));

		// Back to SEMISOFT for P0036 to P0038.
		errTable.Add("P0036", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи датчика кислорода 2, банк 1",
				""));

		errTable.Add("P0037", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкое напряжение в цепи датчика кислорода 2, банк 1",
				""));

		errTable.Add("P0038", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокое напряжение в цепи датчика кислорода 2, банк 1",
				""));

		// P0039 alone in this stretch uses MEDIUM.
		errTable.Add("P0039", new ErrorsTableItem(ERRTYPE_MEDIUM, "Управление обходным клапаном турбины - выход за диапазон",
				""));

		// P0040 to P0044 use SEMISOFT.
		errTable.Add("P0040", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Сигналы датчиков кислорода переключены: датчик 1, банк 1 и датчик 1 банк 2",
				""));

		errTable.Add("P0041", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Сигналы датчиков кислорода переключены: датчик 2, банк 1 и датчик 2 банк 2",
				""));

		errTable.Add("P0042", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи датчика кислорода 3, банк 1",
				""));

		errTable.Add("P0043", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкое напряжение в цепи датчика кислорода 3, банк 1",
				""));

		errTable.Add("P0044", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокое напряжение в цепи датчика кислорода 3, банк 1",
				""));

		// P0045 to P0048 use MEDIUM, one block of four.
		errTable.Add("P0045", new ErrorsTableItem(ERRTYPE_MEDIUM, "Управление соленоидом наддува - обрыв",
				""));

		errTable.Add("P0046", new ErrorsTableItem(ERRTYPE_MEDIUM, "Управление соленоидом наддува - выход за диапазон",
				""));

		errTable.Add("P0047", new ErrorsTableItem(ERRTYPE_MEDIUM, "Управление соленоидом наддува - низкий уровень",
				""));

		errTable.Add("P0048", new ErrorsTableItem(ERRTYPE_MEDIUM, "Управление соленоидом наддува - высокий уровень",
				""));

		// From P0049 through P0069 every entry is SEMISOFT.
		errTable.Add("P0049", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Турбина - превышение оборотов",
				""));

		errTable.Add("P0050", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи датчика кислорода 1, банк 2",
				""));

		errTable.Add("P0051", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкое напряжение в цепи датчика кислорода 1, банк 2",
				""));

		errTable.Add("P0052", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокое напряжение в цепи датчика кислорода 1, банк 2",
				""));

		errTable.Add("P0053", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нагреватель датчика О2 (банк 1, датчик 1) - сопротивление",
				""));

		errTable.Add("P0054", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нагреватель датчика О2 (банк 1, датчик 2) - сопротивление",
				""));

		errTable.Add("P0055", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нагреватель датчика О2 (банк 1, датчик 3) - сопротивление",
				""));

		errTable.Add("P0056", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи датчика кислорода 2, банк 2",
				""));

		errTable.Add("P0057", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкое напряжение в цепи датчика кислорода 2, банк 2",
				""));

		errTable.Add("P0058", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокое напряжение в цепи датчика кислорода 2, банк 2",
				""));

		errTable.Add("P0059", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нагреватель датчика О2 (банк 2, датчик 1) - сопротивление",
				""));

		errTable.Add("P0060", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нагреватель датчика О2 (банк 2, датчик 2) - сопротивление",
				""));

		errTable.Add("P0061", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нагреватель датчика О2 (банк 2, датчик 3) - сопротивление",
				""));

		errTable.Add("P0062", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи датчика кислорода 3, банк 2",
				""));

		errTable.Add("P0063", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкое напряжение в цепи датчика кислорода 3, банк 2",
				""));

		errTable.Add("P0064", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокое напряжение в цепи датчика кислорода 3, банк 2",
				""));

		errTable.Add("P0065", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Дополнительный воздушный инжектор - выход за диапазон",
				""));

		errTable.Add("P0066", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Дополнительный воздушный инжектор - низкий уровень",
				""));

		errTable.Add("P0067", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Дополнительный воздушный инжектор - высокий уровень",
				""));

		errTable.Add("P0068", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Сигнал датчик MAP/MAF не соответстует сигналу датчика дроссельной заслонки",
				""));

		errTable.Add("P0069", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Сигнал датчик MAP не соответствует сигналам датчика атмосферного давления",
				""));

		// P0070 to P0074 use ERRTYPE_SOFT.
		errTable.Add("P0070", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность цепи датчика наружной температуры",
				""));

		errTable.Add("P0071", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик наружной температуры - выход за диапазон",
				""));

		errTable.Add("P0072", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик наружной температуры - низкий уровень",
				""));

		errTable.Add("P0073", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик наружной температуры - высокий уровень",
				""));

		errTable.Add("P0074", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик наружной температуры - неустойчивый сигнал",
				""));

		// P0075 to P0086 return to SEMISOFT.
		errTable.Add("P0075", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впускным клапаном (банк 1) - ошибка",
				""));

		errTable.Add("P0076", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впускным клапаном (банк 1) - низкий уровень",
				""));

		errTable.Add("P0077", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впускным клапаном (банк 1) - высокий уров.",
				""));

		errTable.Add("P0078", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление выпускным клапаном (банк 1) - ошибка",
				""));

		errTable.Add("P0079", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление выпускным клапаном (банк 1) - низкий уровень",
				""));

		errTable.Add("P0080", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление выпускным клапаном (банк 1) - высокий уров.",
				""));

		errTable.Add("P0081", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впускным клапаном (банк 2) - ошибка",
				""));

		errTable.Add("P0082", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впускным клапаном (банк 2) - низкий уровень",
				""));

		errTable.Add("P0083", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впускным клапаном (банк 2) - высокий уров.",
				""));

		errTable.Add("P0084", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление выпускным клапаном (банк 2) - ошибка",
				""));

		errTable.Add("P0085", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление выпускным клапаном (банк 2) - низкий уровень",
				""));

		errTable.Add("P0086", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление выпускным клапаном (банк 2) - высокий уров.",
				""));

		// P0087 to P0094 use MEDIUM.
		errTable.Add("P0087", new ErrorsTableItem(ERRTYPE_MEDIUM, "Давление топлива слишком низкое",
				""));

		errTable.Add("P0088", new ErrorsTableItem(ERRTYPE_MEDIUM, "Давление топлива слишком высокое",
				""));

		errTable.Add("P0089", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность регулятора давления топлива",
				""));

		errTable.Add("P0090", new ErrorsTableItem(ERRTYPE_MEDIUM, "Соленоид измерения топлива - обрыв",
				""));

		errTable.Add("P0091", new ErrorsTableItem(ERRTYPE_MEDIUM, "Соленоид измерения топлива - замыкание на массу",
				""));

		errTable.Add("P0092", new ErrorsTableItem(ERRTYPE_MEDIUM, "Соленоид измерения топлива - замыкание на +12В",
				""));

		errTable.Add("P0093", new ErrorsTableItem(ERRTYPE_MEDIUM, "Контроль утечки топлива - большая утечка",
				""));

		errTable.Add("P0094", new ErrorsTableItem(ERRTYPE_MEDIUM, "Контроль утечки топлива - малая утечка",
				""));

		// P0095 to P0100 use SEMISOFT.
		errTable.Add("P0095", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика 2 температуры воздуха во впускном коллекторе",
				""));

		errTable.Add("P0096", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик 2 температуры воздуха во впускном коллекторе выход за диапазон",
				""));

		errTable.Add("P0097", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчика 2 температуры воздуха во впускном коллекторе - низкий уровень сигнала",
				""));

		errTable.Add("P0098", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчика 2 температуры воздуха во впускном коллекторе - высокий уровень сигнала",
				""));

		errTable.Add("P0099", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчика 2 температуры воздуха во впускном коллекторе - неустойчивый сигнал",
				""));

		errTable.Add("P0100", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика расхода воздуха",
				""));

		// P0101 to P0114 use SOFT, even though P0100 just above is SEMISOFT.
		errTable.Add("P0101", new ErrorsTableItem(ERRTYPE_SOFT, "Выход за диапазон сигнала датчика расхода воздуха",
				""));

		errTable.Add("P0102", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик массового расхода воздуха, низкий уровень выходного сигнала",
				""));

		errTable.Add("P0103", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик массового расхода воздуха, высокий уровень выходного сигнала",
				""));

		errTable.Add("P0104", new ErrorsTableItem(ERRTYPE_SOFT, "Неустойчивый сигнал датчика расхода воздуха",
				""));

		errTable.Add("P0105", new ErrorsTableItem(ERRTYPE_SOFT, "Ошибка сигнала датчика абсолютного давления",
				""));

		errTable.Add("P0106", new ErrorsTableItem(ERRTYPE_SOFT, "Выход за диапазон сигнала датчика абсолютного давления",
				""));

		errTable.Add("P0107", new ErrorsTableItem(ERRTYPE_SOFT, "Низкий уровень сигнала датчика абсолютного давления",
				""));

		errTable.Add("P0108", new ErrorsTableItem(ERRTYPE_SOFT, "Высокий уровень сигнала датчика абсолютного давления",
				""));

		errTable.Add("P0109", new ErrorsTableItem(ERRTYPE_SOFT, "Неустойчивый сигнал датчика абсолютного давления",
				""));

		errTable.Add("P0110", new ErrorsTableItem(ERRTYPE_SOFT, "Ошибка сигнала датчика температуры воздуха",
				""));

		errTable.Add("P0111", new ErrorsTableItem(ERRTYPE_SOFT, "Выход за диапазон сигнала датчика температуры воздуха",
				""));

		errTable.Add("P0112", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик температуры впускного воздуха, низкий уровень выходного сигнала",
				""));

		errTable.Add("P0113", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик температуры впускного воздуха, высокий уровень выходного сигнала",
				""));

		errTable.Add("P0114", new ErrorsTableItem(ERRTYPE_SOFT, "Неустойчивый сигнал датчика температуры воздуха",
				""));

		// P0115 to P0119 use MEDIUM.
		errTable.Add("P0115", new ErrorsTableItem(ERRTYPE_MEDIUM, "Ошибка сигнала датчика ТОЖ",
				""));

		errTable.Add("P0116", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры охлаждающей жидкости, выход сигнала из допустимого диапазона",
				""));

		errTable.Add("P0117", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры охлаждающей жидкости, низкий уровень выходного сигнала",
				""));

		errTable.Add("P0118", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры охлаждающей жидкости, высокий уровень выходного сигнала",
				""));

		errTable.Add("P0119", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неустойчивый сигнал датчика ТОЖ",
				""));

		// P0120 to P0127 use SEMISOFT.
		errTable.Add("P0120", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика положения дроссельной заслонки (переключатель А)",
				""));

		errTable.Add("P0121", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика положения дроссельной заслонки (переключатель А)",
				""));

		errTable.Add("P0122", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик положения дроссельной заслонки, низкий уровень выходного сигнала",
				""));

		errTable.Add("P0123", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик положения дроссельной заслонки, высокий уровень выходного сигнала",
				""));

		errTable.Add("P0124", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика положения дроссельной заслонки (переключатель А)",
				""));

		errTable.Add("P0125", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Недостаточная температура ОЖ для закрытия петли управления топливоподачей",
				""));

		errTable.Add("P0126", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Недостаточная температура ОЖ для стабильного управления топливоподачей",
				""));

		errTable.Add("P0127", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокое значение темп.впуск.воздуха",
				""));

		// P0128 alone is MEDIUM among its SEMISOFT neighbours.
		errTable.Add("P0128", new ErrorsTableItem(ERRTYPE_MEDIUM, "Недост.ТОЖ для вклю-чения термостата",
				""));

		// P0129 through P0147 are SEMISOFT.
		errTable.Add("P0129", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Барометр.давление слишком низкое",
				""));

		errTable.Add("P0130", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода до нейтрализатора неисправен (банк 1, датчик 1)",
				""));

		errTable.Add("P0131", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода до нейтрализатора, низкий уровень выходного сигнала (банк 1, датчик 1)",
				""));

		errTable.Add("P0132", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода до нейтрализатора, высокий уровень выходного сигнала (банк 1, датчик 1)",
				""));

		errTable.Add("P0133", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода до нейтрализатора, медленный отклик на изменение состава смеси (банк 1, датчик 1)",
				""));

		errTable.Add("P0134", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода до нейтрализатора, обрыв цепи сигнала (банк 1, датчик 1)",
				""));

		errTable.Add("P0135", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода до нейтрализатора, нагреватель неисправен (банк 1, датчик 1)",
				""));

		errTable.Add("P0136", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода после нейтрализатора неисправен (банк 1, датчик 2)",
				""));

		errTable.Add("P0137", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода после нейтрализатора, низкий уровень выходного сигнала (банк 1, датчик 2)",
				""));

		errTable.Add("P0138", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода после нейтрализатора, высокий уровень выходного сигнала (банк 1, датчик 2)",
				""));

		errTable.Add("P0139", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Медленный отклик датчика О2 (банк 1, датчик 2)",
				""));

		errTable.Add("P0140", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода после нейтрализатора неактивен",
				""));

		errTable.Add("P0141", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик кислорода после нейтрализатора, нагреватель неисправен",
				""));

		errTable.Add("P0142", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка датчика О2 (банк 1, датчик 3)",
				""));

		errTable.Add("P0143", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика О2 (банк 1, датчик 3)",
				""));

		errTable.Add("P0144", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика О2 (банк 1, датчик 3)",
				""));

		errTable.Add("P0145", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Медленный отклик датчика О2 (банк 1, датчик 3)",
				""));

		errTable.Add("P0146", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нет активности датчика О2 (банк 1, датчик 3)",
				""));

		errTable.Add("P0147", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность нагревателя датчика О2(банк 1, датчик 3)",
				""));

		// P0148 and P0149 use MEDIUM.
		errTable.Add("P0148", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность подачи топлива",
				""));

		errTable.Add("P0149", new ErrorsTableItem(ERRTYPE_MEDIUM, "Ошибка времени подачи топлива",
				""));

		// P0150 through P0199 form one long SEMISOFT run; none of these entries has a second text,
		// so the report prints only their descriptions.
		errTable.Add("P0150", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка датчика О2 (банк 2, датчик 1)",
				""));

		errTable.Add("P0151", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика О2 (банк 2, датчик 1)",
				""));

		errTable.Add("P0152", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика О2 (банк 2, датчик 1)",
				""));

		errTable.Add("P0153", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Медленный отклик датчика О2 (банк 2, датчик 1)",
				""));

		errTable.Add("P0154", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нет активности датчика О2 (банк 2, датчик 1)",
				""));

		errTable.Add("P0155", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность нагревателя датчика О2(банк 2, датчик 1)",
				""));

		errTable.Add("P0156", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка датчика О2 (банк 2, датчик 2)",
				""));

		errTable.Add("P0157", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика О2 (банк 2, датчик 2)",
				""));

		errTable.Add("P0158", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика О2 (банк 2, датчик 2)",
				""));

		errTable.Add("P0159", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Медленный отклик датчика О2 (банк 2, датчик 2)",
				""));

		errTable.Add("P0160", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нет активности датчика О2 (банк 2, датчик 2)",
				""));

		errTable.Add("P0161", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность нагревателя датчика О2(банк 2, датчик 2)",
				""));

		errTable.Add("P0162", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка датчика О2 (банк 2, датчик 3)",
				""));

		errTable.Add("P0163", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика О2 (банк 2, датчик 3)",
				""));

		errTable.Add("P0164", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика О2 (банк 2, датчик 3)",
				""));

		errTable.Add("P0165", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Медленный отклик датчика О2 (банк 2, датчик 3)",
				""));

		errTable.Add("P0166", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нет активности датчика О2 (банк 2, датчик 3)",
				""));

		errTable.Add("P0167", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность нагревателя датчика О2(банк 2, датчик 3)",
				""));

		errTable.Add("P0168", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Температура топлива слишком высокая",
				""));

		errTable.Add("P0169", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неправильная топливная смесь",
				""));

		errTable.Add("P0170", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка образования смеси (банк 1)",
				""));

		errTable.Add("P0171", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Топливовоздушная смесь слишком бедная (банк 1)",
				""));

		errTable.Add("P0172", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Топливовоздушная смесь слишком богатая (банк 1)",
				""));

		errTable.Add("P0173", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка образования смеси (банк 2)",
				""));

		errTable.Add("P0174", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Смесь слишком бедная (банк 2)",
				""));

		errTable.Add("P0175", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Смесь слишком богатая (банк 2)",
				""));

		errTable.Add("P0176", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика топливной смеси",
				""));

		errTable.Add("P0177", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика топливной смеси",
				""));

		errTable.Add("P0178", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика топливной смеси",
				""));

		errTable.Add("P0179", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика топливной смеси",
				""));

		errTable.Add("P0180", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика (А) температуры топлива",
				""));

		errTable.Add("P0181", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика (А) температуры топлива",
				""));

		errTable.Add("P0182", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика (А) температуры топлива",
				""));

		errTable.Add("P0183", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика (А) температуры топлива",
				""));

		errTable.Add("P0184", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика (А) температуры топлива",
				""));

		errTable.Add("P0185", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика (B) температуры топлива",
				""));

		errTable.Add("P0186", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика (B) температуры топлива",
				""));

		errTable.Add("P0187", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика (B) температуры топлива",
				""));

		errTable.Add("P0188", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика (B) температуры топлива",
				""));

		errTable.Add("P0189", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика (B) температуры топлива",
				""));

		errTable.Add("P0190", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика давления топлива",
				""));

		errTable.Add("P0191", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика давления топлива",
				""));

		errTable.Add("P0192", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика давления топлива",
				""));

		errTable.Add("P0193", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика давления топлива",
				""));

		errTable.Add("P0194", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика давления топлива",
				""));

		errTable.Add("P0195", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика температуры масла",
				""));

		errTable.Add("P0196", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика температуры масла",
				""));

		errTable.Add("P0197", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика температуры масла",
				""));

		errTable.Add("P0198", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика температуры масла",
				""));

		errTable.Add("P0199", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика температуры масла",
				""));

		// P0200 to P0212 use MEDIUM.
		errTable.Add("P0200", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность системы впрыска",
				""));

		errTable.Add("P0201", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 1, обрыв",
				""));

		errTable.Add("P0202", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 2, обрыв",
				""));

		errTable.Add("P0203", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 3, обрыв",
				""));

		errTable.Add("P0204", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 4, обрыв",
				""));

		errTable.Add("P0205", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность форсунки 5",
				""));

		errTable.Add("P0206", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность форсунки 6",
				""));

		errTable.Add("P0207", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность форсунки 7",
				""));

		errTable.Add("P0208", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность форсунки 8",
				""));

		errTable.Add("P0209", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность форсунки 9",
				""));

		errTable.Add("P0210", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность форсунки 10",
				""));

		errTable.Add("P0211", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность форсунки 11",
				""));

		errTable.Add("P0212", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность форсунки 12",
				""));

		// P0213 and P0214 use SOFT.
		errTable.Add("P0213", new ErrorsTableItem(ERRTYPE_SOFT, "Ошибка режима холодного старта системы впрыска 1",
				""));

		errTable.Add("P0214", new ErrorsTableItem(ERRTYPE_SOFT, "Ошибка режима холодного старта системы впрыска 2",
				""));

		// P0215 and P0216 use SEMISOFT.
		errTable.Add("P0215", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка соленоида остановки двигателя",
				""));

		errTable.Add("P0216", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка управления временем впрыска",
				""));

		// P0217 and P0218 use MEDIUM.
		errTable.Add("P0217", new ErrorsTableItem(ERRTYPE_MEDIUM, "Температура двигателя превышена",
				""));

		errTable.Add("P0218", new ErrorsTableItem(ERRTYPE_MEDIUM, "Температура трансмиссии превышена",
				""));

		// P0219 through P0250 are SEMISOFT; some descriptions here repeat under different codes,
		// so only the printed code separates them.
		errTable.Add("P0219", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Превышение максимальных оборотов двигателя",
				""));

		errTable.Add("P0220", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика положения дроссельной заслонки (переключатель B)",
				""));

		errTable.Add("P0221", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика положения дроссельной заслонки (переключатель B)",
				""));

		errTable.Add("P0222", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика положения дроссельной заслонки (переключатель B)",
				""));

		errTable.Add("P0223", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика положения дроссельной заслонки (переключатель B)",
				""));

		errTable.Add("P0224", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика положения дроссельной заслонки (переключатель B)",
				""));

		errTable.Add("P0225", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика положения дроссельной заслонки (переключатель C)",
				""));

		errTable.Add("P0226", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика положения дроссельной заслонки (переключатель C)",
				""));

		errTable.Add("P0227", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика положения дроссельной заслонки (переключатель C)",
				""));

		errTable.Add("P0228", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика положения дроссельной заслонки (переключатель C)",
				""));

		errTable.Add("P0229", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика положения дроссельной заслонки (переключатель C)",
				""));

		errTable.Add("P0230", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка первичной цепи управления бензонасоса",
				""));

		errTable.Add("P0231", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала вторичной цепи управления бензонасоса",
				""));

		errTable.Add("P0232", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала вторичной цепи управления бензонасоса",
				""));

		errTable.Add("P0233", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал вторичной цепи управления бензонасоса",
				""));

		errTable.Add("P0234", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка разгона двигателя",
				""));

		errTable.Add("P0235", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность датчика (А) давления компрессора",
				""));

		errTable.Add("P0236", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за дипазон сигнала датчика (А) давления компрессора",
				""));

		errTable.Add("P0237", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика (А) давления компрессора",
				""));

		errTable.Add("P0238", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика (А) давления компрессора",
				""));

		errTable.Add("P0239", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность датчика (А) давления компрессора",
				""));

		errTable.Add("P0240", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за дипазон сигнала датчика (А) давления компрессора",
				""));

		errTable.Add("P0241", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика (А) давления компрессора",
				""));

		errTable.Add("P0242", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика (А) давления компрессора",
				""));

		errTable.Add("P0243", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность электромагнитного клапана (А) копрессора",
				""));

		errTable.Add("P0244", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за дипазон сигнала электромагнитного клапана (А)",
				""));

		errTable.Add("P0245", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала электромагнитного клапана (А)",
				""));

		errTable.Add("P0246", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала электромагнитного клапана (А)",
				""));

		errTable.Add("P0247", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность электромагнитного клапана (B) копрессора",
				""));

		errTable.Add("P0248", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за дипазон сигнала электромагнитного клапана (B)",
				""));

		errTable.Add("P0249", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала электромагнитного клапана (B)",
				""));

		errTable.Add("P0250", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала электромагнитного клапана (B)",
				""));

		// P0251 through P0296 are all MEDIUM.
		errTable.Add("P0251", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность системы (А) нагнетания топлива",
				""));

		errTable.Add("P0252", new ErrorsTableItem(ERRTYPE_MEDIUM, "Выход за диапазон сигнала системы (А) нагнетания топлива",
				""));

		errTable.Add("P0253", new ErrorsTableItem(ERRTYPE_MEDIUM, "Низкий уровень сигнала системы (А) нагнетания топлива",
				""));

		errTable.Add("P0254", new ErrorsTableItem(ERRTYPE_MEDIUM, "Высокий уровень сигнала системы (А) нагнетания топлива",
				""));

		errTable.Add("P0255", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неустойчивый сигнал системы (А) нагнетания топлива",
				""));

		errTable.Add("P0256", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность системы (B) нагнетания топлива",
				""));

		errTable.Add("P0257", new ErrorsTableItem(ERRTYPE_MEDIUM, "Выход за диапазон сигнала системы (B) нагнетания топлива",
				""));

		errTable.Add("P0258", new ErrorsTableItem(ERRTYPE_MEDIUM, "Низкий уровень сигнала системы (B) нагнетания топлива",
				""));

		errTable.Add("P0259", new ErrorsTableItem(ERRTYPE_MEDIUM, "Высокий уровень сигнала системы (B) нагнетания топлива",
				""));

		errTable.Add("P0260", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неустойчивый сигнал системы (B) нагнетания топлива",
				""));

		// From P0261 on, injector circuit codes come in threes per injector, all at MEDIUM.
		errTable.Add("P0261", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 1, замыкание на массу",
				""));

		errTable.Add("P0262", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 1, замыкание на +12В",
				""));

		errTable.Add("P0263", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 1 ошибка впрыска",
				""));

		errTable.Add("P0264", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 2, замыкание на массу",
				""));

		errTable.Add("P0265", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 2, замыкание на +12В",
				""));

		errTable.Add("P0266", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 2 ошибка впрыска",
				""));

		errTable.Add("P0267", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 3, замыкание на массу",
				""));

		errTable.Add("P0268", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 3, замыкание на +12В",
				""));

		errTable.Add("P0269", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 3 ошибка впрыска",
				""));

		errTable.Add("P0270", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 4, замыкание на массу",
				""));

		errTable.Add("P0271", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 4, замыкание на +12В",
				""));

		errTable.Add("P0272", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 4 ошибка впрыска",
				""));

		errTable.Add("P0273", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 5 замкнута на массу",
				""));

		errTable.Add("P0274", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 5 замкнута на +12В",
				""));

		errTable.Add("P0275", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 5 ошибка впрыска",
				""));

		errTable.Add("P0276", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 6 замкнута на массу",
				""));

		errTable.Add("P0277", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 6 замкнута на +12В",
				""));

		errTable.Add("P0278", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 6 ошибка впрыска",
				""));

		errTable.Add("P0279", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 7 замкнута на массу",
				""));

		errTable.Add("P0280", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 7 замкнута на +12В",
				""));

		errTable.Add("P0281", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 7 ошибка впрыска",
				""));

		errTable.Add("P0282", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 8 замкнута на массу",
				""));

		errTable.Add("P0283", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 8 замкнута на +12В",
				""));

		errTable.Add("P0284", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 8 ошибка впрыска",
				""));

		errTable.Add("P0285", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 9 замкнута на массу",
				""));

		errTable.Add("P0286", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 9 замкнута на +12В",
				""));

		errTable.Add("P0287", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 9 ошибка впрыска",
				""));

		errTable.Add("P0288", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 10 замкнута на массу",
				""));

		errTable.Add("P0289", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 10 замкнута на +12В",
				""));

		errTable.Add("P0290", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 10 ошибка впрыска",
				""));

		errTable.Add("P0291", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 11 замкнута на массу",
				""));

		errTable.Add("P0292", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 11 замкнута на +12В",
				""));

		errTable.Add("P0293", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 11 ошибка впрыска",
				""));

		errTable.Add("P0294", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 12 замкнута на массу",
				""));

		errTable.Add("P0295", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 12 замкнута на +12В",
				""));

		errTable.Add("P0296", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления форсункой 12 ошибка впрыска",
				""));

		// P0297 is SEMISOFT, P0298 MEDIUM and P0299 SEMISOFT, each set on its own.
		errTable.Add("P0297", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Превышение скорости автомобиля",
				""));

		errTable.Add("P0298", new ErrorsTableItem(ERRTYPE_MEDIUM, "Температура масла слишком высокая",
				""));

		errTable.Add("P0299", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкое давление наддува турбины",
				""));

		// P0300 to P0304 use MEDIUM, while P0305 to P0312 below use SEMISOFT, so severity differs
		// by cylinder number.
		errTable.Add("P0300", new ErrorsTableItem(ERRTYPE_MEDIUM, "Обнаружены случайные/множественные пропуски зажигания",
				""));

		errTable.Add("P0301", new ErrorsTableItem(ERRTYPE_MEDIUM, "Обнаружены пропуски зажигания в 1-м цилиндре",
				""));

		errTable.Add("P0302", new ErrorsTableItem(ERRTYPE_MEDIUM, "Обнаружены пропуски зажигания в 2-м цилиндре",
				""));

		errTable.Add("P0303", new ErrorsTableItem(ERRTYPE_MEDIUM, "Обнаружены пропуски зажигания в 3-м цилиндре",
				""));

		errTable.Add("P0304", new ErrorsTableItem(ERRTYPE_MEDIUM, "Обнаружены пропуски зажигания в 4-м цилиндре",
				""));

		// P0305 through P0334 are SEMISOFT.
		errTable.Add("P0305", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания в 5 цилиндре",
				""));

		errTable.Add("P0306", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания в 6 цилиндре",
				""));

		errTable.Add("P0307", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания в 7 цилиндре",
				""));

		errTable.Add("P0308", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания в 8 цилиндре",
				""));

		errTable.Add("P0309", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания в 9 цилиндре",
				""));

		errTable.Add("P0310", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания в 10 цилиндре",
				""));

		errTable.Add("P0311", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания в 11 цилиндре",
				""));

		errTable.Add("P0312", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания в 12 цилиндре",
				""));

		errTable.Add("P0313", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания - низкий уровень топлива",
				""));

		errTable.Add("P0314", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания в цилиндре - цилиндр не определен",
				""));

		errTable.Add("P0315", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность датчика коленчатого вала",
				""));

		errTable.Add("P0316", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Пропуски зажигания при старте",
				""));

		errTable.Add("P0317", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик неровной дороги - нет сигнала",
				""));

		errTable.Add("P0318", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик неровной дороги А - неисправность",
				""));

		errTable.Add("P0319", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик неровной дороги В - неисправность",
				""));

		errTable.Add("P0320", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала схемы контроля частоты вращения распределителя зажигания",
				""));

		errTable.Add("P0321", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала схемы контроля частоты вращения распределителя зажигания",
				""));

		errTable.Add("P0322", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нет сигнала схемы контроля частоты вращения распределителя зажигания",
				""));

		errTable.Add("P0323", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал схемы контроля частоты вращения распределителя зажигания",
				""));

		errTable.Add("P0324", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка системы контроля детонации",
				""));

		errTable.Add("P0325", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность датчика детонации (банк 1)",
				""));

		errTable.Add("P0326", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика детонации (банк 1)",
				""));

		// One of the few entries with a non-empty second text; when it lands in eti.comment the
		// report adds it in italics under the description.
		errTable.Add("P0327", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень выходного сигнала с датчика детонации",
				"Обнаруженная неисправность позволяет эксплуатировать автомобиль, но может вызвать затрудненный запуск двигателя, повышенный расход топлива и ухудшение ходовых качеств автомобиля. По возможности обратитесь на СТО в ближайшее время."));

		errTable.Add("P0328", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень выходного сигнала с датчика детонации",
				""));

		errTable.Add("P0329", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика детонации(банк 1)",
				""));

		errTable.Add("P0330", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность датчика детонации (банк 2)",
				""));

		errTable.Add("P0331", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика детонации (банк 2)",
				""));

		errTable.Add("P0332", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика детонации (банк 2)",
				""));

		errTable.Add("P0333", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика детонации (банк 2)",
				""));

		errTable.Add("P0334", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика детонации(банк 2)",
				""));

		// P0335 and P0336 use MEDIUM.
		errTable.Add("P0335", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик положения коленчатого вала, нет сигнала",
				""));

		errTable.Add("P0336", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик положения коленчатого вала, сигнал выходит за допустимые пределы",
				""));

		// P0337 and P0338 are the first ERRTYPE_HARD entries (value 4, ErrorStatus.Error), and
		// both carry the same advice text.
		errTable.Add("P0337", new ErrorsTableItem(ERRTYPE_HARD, "Датчик положения коленчатого вала, замыкание на массу",
				"Попытайтесь завести двигатель. Если после 2-3 попыток двигатель не заводится, обратитесь на СТО."));

		errTable.Add("P0338", new ErrorsTableItem(ERRTYPE_HARD, "Датчик положения коленчатого вала, обрыв цепи",
				"Попытайтесь завести двигатель. Если после 2-3 попыток двигатель не заводится, обратитесь на СТО."));

		// P0339 returns to MEDIUM.
		errTable.Add("P0339", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неустойчивый сигнал датчика (A) положения коленвала",
				""));

		// P0340 through P0362 are SEMISOFT; P0363 and P0364 have no entry, so those codes fall
		// back to errorUndefinedError in the report.
		errTable.Add("P0340", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик положения распределительного вала неисправен",
				""));

		errTable.Add("P0341", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик положения распределительного вала, сигнал выходит за допустимые пределы",
				""));

		errTable.Add("P0342", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик положения распределительного вала, низкий уровень выходного сигнала",
				""));

		errTable.Add("P0343", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик положения распределительного вала, высокий уровень выходного сигнала",
				""));

		errTable.Add("P0344", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика положения распредвала",
				""));

		errTable.Add("P0345", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика А распределительного вала (банк 2)",
				""));

		errTable.Add("P0346", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик А распределительного вала (банк 2) - выход за диапазон",
				""));

		errTable.Add("P0347", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика А распределительного вала (банк 2)",
				""));

		errTable.Add("P0348", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика А распределительного вала (банк 2)",
				""));

		errTable.Add("P0349", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик А распределительного вала (банк 2) - неустойчивый сигнал",
				""));

		errTable.Add("P0350", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания",
				""));

		errTable.Add("P0351", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (A)",
				""));

		errTable.Add("P0352", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (B)",
				""));

		errTable.Add("P0353", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (C)",
				""));

		errTable.Add("P0354", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (D)",
				""));

		errTable.Add("P0355", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (E)",
				""));

		errTable.Add("P0356", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (F)",
				""));

		errTable.Add("P0357", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (G)",
				""));

		errTable.Add("P0358", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (H)",
				""));

		errTable.Add("P0359", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (I)",
				""));

		errTable.Add("P0360", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (J)",
				""));

		errTable.Add("P0361", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (K)",
				""));

		errTable.Add("P0362", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность первичной или вторичной цепи катушки зажигания (L)",
				""));

		// P0365 to P0370 use SOFT.
		errTable.Add("P0365", new ErrorsTableItem(ERRTYPE_SOFT, "Ошибка сигнала с датчика B синхронизации коленчатого вала",
				""));

		errTable.Add("P0366", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик B синхронизации коленчатого вала - выход за диапазон",
				""));

		errTable.Add("P0367", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик B синхронизации коленчатого вала - низкий уровень сигнала",
				""));

		errTable.Add("P0368", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик B синхронизации коленчатого вала - высокий уровень сигнала",
				""));

		errTable.Add("P0369", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик B синхронизации коленчатого вала - неустойчивый сигнал",
				""));

		errTable.Add("P0370", new ErrorsTableItem(ERRTYPE_SOFT, "Ошибка синхросигнала (А) высокого разрешения",
				""));

		// P0371 through P0389 are SEMISOFT; P0383 and P0384 have no entry.
		errTable.Add("P0371", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Завышенная частота синхросигнала (А) высокого разрешения",
				""));

		errTable.Add("P0372", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Заниженная частота синхросигнала (А) высокого разрешения",
				""));

		errTable.Add("P0373", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивая частота синхросигнала (А) высокого разрешения",
				""));

		errTable.Add("P0374", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нет частоты синхросигнала (А) высокого разрешения",
				""));

		errTable.Add("P0375", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка синхросигнала (B) высокого разрешения",
				""));

		errTable.Add("P0376", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Завышенная частота синхросигнала (B) высокого разрешения",
				""));

		errTable.Add("P0377", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Заниженная частота синхросигнала (B) высокого разрешения",
				""));

		errTable.Add("P0378", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивая частота синхросигнала (B) высокого разрешения",
				""));

		errTable.Add("P0379", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нет частоты синхросигнала (B) высокого разрешения",
				""));

		errTable.Add("P0380", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи (А) подогрева пусковой свечи",
				""));

		errTable.Add("P0381", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи индикатора подогрева пусковой свечи",
				""));

		errTable.Add("P0382", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи (B) подогрева пусковой свечи",
				""));

		errTable.Add("P0385", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика (B) положения коленвала",
				""));

		errTable.Add("P0386", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика (B) положения коленвала",
				""));

		errTable.Add("P0387", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика (B) положения коленвала",
				""));

		errTable.Add("P0388", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика (B) положения коленвала",
				""));

		errTable.Add("P0389", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика (B) положения коленвала",
				""));

		// P0390 to P0394 use SOFT; there are no entries from P0395 to P0399.
		errTable.Add("P0390", new ErrorsTableItem(ERRTYPE_SOFT, "Ошибка сигнала датчика В распредвала (банк 2)",
				""));

		errTable.Add("P0391", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик B распредвала (банк 2) - выход за диапазон",
				""));

		errTable.Add("P0392", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик B распредвала (банк 2) - низкий уровень сигнала",
				""));

		errTable.Add("P0393", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик B распредвала (банк 2) - высокий уровень сигнала",
				""));

		errTable.Add("P0394", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик B распредвала (банк 2) - неустойчивый сигнал",
				""));

		// P0400 through P0419 are all SOFT.
		errTable.Add("P0400", new ErrorsTableItem(ERRTYPE_SOFT, "Неверный расход через клапан EGR",
				""));

		errTable.Add("P0401", new ErrorsTableItem(ERRTYPE_SOFT, "Недостаточный расход через клапан EGR",
				""));

		errTable.Add("P0402", new ErrorsTableItem(ERRTYPE_SOFT, "Избыточный расход через клапан EGR",
				""));

		errTable.Add("P0403", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность цепи клапана EGR",
				""));

		errTable.Add("P0404", new ErrorsTableItem(ERRTYPE_SOFT, "Выход за диапазон регулирования системы управления EGR",
				""));

		errTable.Add("P0405", new ErrorsTableItem(ERRTYPE_SOFT, "Низкий уровень сигнала датчика (A) клапана управления EGR",
				""));

		errTable.Add("P0406", new ErrorsTableItem(ERRTYPE_SOFT, "Высокий уровень сигнала датчика (A) клапана управления EGR",
				""));

		errTable.Add("P0407", new ErrorsTableItem(ERRTYPE_SOFT, "Низкий уровень сигнала датчика (B) клапана управления EGR",
				""));

		errTable.Add("P0408", new ErrorsTableItem(ERRTYPE_SOFT, "Высокий уровень сигнала датчика (B) клапана управления EGR",
				""));

		errTable.Add("P0409", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность датчика А клапана EGR",
				""));

		errTable.Add("P0410", new ErrorsTableItem(ERRTYPE_SOFT, "Система подачи дополнительного воздуха неисправна",
				""));

		errTable.Add("P0411", new ErrorsTableItem(ERRTYPE_SOFT, "Подача дополнительного воздуха вне нормы",
				""));

		errTable.Add("P0412", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность цепи управления клапаном (А) cистемы подачи дополнительного воздуха",
				""));

		errTable.Add("P0413", new ErrorsTableItem(ERRTYPE_SOFT, "Обрыв цепи управления клапаном (А) cистемы подачи дополнительного воздуха",
				""));

		errTable.Add("P0414", new ErrorsTableItem(ERRTYPE_SOFT, "Короткое замыкание в цепи управления клапаном (А) cистемы подачи дополнительного воздуха",
				""));

		errTable.Add("P0415", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность цепи управления клапаном (B) cистемы подачи дополнительного воздуха",
				""));

		errTable.Add("P0416", new ErrorsTableItem(ERRTYPE_SOFT, "Обрыв цепи управления клапаном (B) cистемы подачи дополнительного воздуха",
				""));

		errTable.Add("P0417", new ErrorsTableItem(ERRTYPE_SOFT, "Короткое замыкание в цепи управления клапаном (B) cистемы подачи дополнительного воздуха",
				""));

		errTable.Add("P0418", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность цепи управления реле (А) cистемы подачи дополнительного воздуха",
				""));

		errTable.Add("P0419", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность цепи управления реле (B) cистемы подачи дополнительного воздуха",
				""));

		// P0420 to P0434 use SEMISOFT; codes P0435 to P0439 have no entry.
		errTable.Add("P0420", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Эффективность сисемы катализа ниже порога (банк 1)",
				""));

		errTable.Add("P0421", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Скорость разогрева катализатора ниже порога (банк 1)",
				""));

		errTable.Add("P0422", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Эффективность нейтрализатора ниже порога",
				""));

		errTable.Add("P0423", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Эффективность нагревателя катализатора ниже порога (банк 1)",
				""));

		errTable.Add("P0424", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Температура нагревателя катализатора ниже порога (банк 1)",
				""));

		errTable.Add("P0425", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность датчика температуры катализатора (банк 1)",
				""));

		errTable.Add("P0426", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик температуры катализатора (банк 1) - выход за диапазон",
				""));

		errTable.Add("P0427", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик температуры катализатора (банк 1) - низкий уровень сигнала",
				""));

		errTable.Add("P0428", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик температуры катализатора (банк 1) - высокий уровень сигнала",
				""));

		errTable.Add("P0429", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик температуры катализатора (банк 1) - неисправость цепи",
				""));

		errTable.Add("P0430", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Эффективность сисемы катализа ниже порога (банк 2)",
				""));

		errTable.Add("P0431", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Скорость разогрева катализатора ниже порога (банк 2)",
				""));

		errTable.Add("P0432", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Эффективность катализатора ниже порога (банк 2)",
				""));

		errTable.Add("P0433", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Эффективность нагревателя катализатора ниже порога (банк 2)",
				""));

		errTable.Add("P0434", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Температура нагревателя катализатора ниже порога (банк 2)",
				""));

		// P0440 through P0459 are all MEDIUM.
		errTable.Add("P0440", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность цепи управления адсорбером",
				""));

		errTable.Add("P0441", new ErrorsTableItem(ERRTYPE_MEDIUM, "Система улавливания паров бензина, неверный расход воздуха через клапан продувки адсорбера",
				""));

		errTable.Add("P0442", new ErrorsTableItem(ERRTYPE_MEDIUM, "Малая пропускная способность адсорбера",
				""));

		errTable.Add("P0443", new ErrorsTableItem(ERRTYPE_MEDIUM, "Клапан продувки адсорбера, неисправность управления",
				""));

		errTable.Add("P0444", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления клапана адсорбера замкнута на +12В",
				""));

		errTable.Add("P0445", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления клапана адсорбера замкнута на массу",
				""));

		errTable.Add("P0446", new ErrorsTableItem(ERRTYPE_MEDIUM, "Несправность цепи контроля положения клапана адсорбера",
				""));

		errTable.Add("P0447", new ErrorsTableItem(ERRTYPE_MEDIUM, "Обрыв цепи контроля положения клапана адсорбера",
				""));

		errTable.Add("P0448", new ErrorsTableItem(ERRTYPE_MEDIUM, "Короткое замыкание цепи контроля положения клапана адсорбера",
				""));

		errTable.Add("P0449", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность цепи электромагнитного клапана адсорбера",
				""));

		errTable.Add("P0450", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность датчика давления паров адсорбера",
				""));

		errTable.Add("P0451", new ErrorsTableItem(ERRTYPE_MEDIUM, "Выход за диапазон сигнала датчика давления паров адсорбера",
				""));

		errTable.Add("P0452", new ErrorsTableItem(ERRTYPE_MEDIUM, "Низкий уровень сигнала датчика давления паров адсорбера",
				""));

		errTable.Add("P0453", new ErrorsTableItem(ERRTYPE_MEDIUM, "Высокий уровень сигнала датчика давления паров адсорбера",
				""));

		errTable.Add("P0454", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неустойчивый сигнал датчика давления паров адсорбера",
				""));

		errTable.Add("P0455", new ErrorsTableItem(ERRTYPE_MEDIUM, "Избыточная пропускная способность адсорбера",
				""));

		errTable.Add("P0456", new ErrorsTableItem(ERRTYPE_MEDIUM, "Адсорбер - слишком малая утечка",
				""));

		errTable.Add("P0457", new ErrorsTableItem(ERRTYPE_MEDIUM, "Адсорбер - обнаружена утечка",
				""));

		errTable.Add("P0458", new ErrorsTableItem(ERRTYPE_MEDIUM, "Клапан адсорбера низкий уровень",
				""));

		errTable.Add("P0459", new ErrorsTableItem(ERRTYPE_MEDIUM, "Клапан адсорбера высокий уровень",
				""));

		// P0460 to P0469 use SEMISOFT.
		errTable.Add("P0460", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка сигнала датчика уровня топлива",
				""));

		errTable.Add("P0461", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика уровня топлива",
				""));

		errTable.Add("P0462", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика уровня топлива",
				""));

		errTable.Add("P0463", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика уровня топлива",
				""));

		errTable.Add("P0464", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика уровня топлива",
				""));

		errTable.Add("P0465", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи датчика потока адсорбера",
				""));

		errTable.Add("P0466", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика потока адсорбера",
				""));

		errTable.Add("P0467", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика потока адсорбера",
				""));

		errTable.Add("P0468", new ErrorsTableItem(ERRTYPE_SEMISOFT, "высокий уровень сигнала датчика потока адсорбера",
				""));

		errTable.Add("P0469", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика потока адсорбера",
				""));

		// P0470 to P0479 use SOFT.
		errTable.Add("P0470", new ErrorsTableItem(ERRTYPE_SOFT, "Ошибка сигнала датчика давления выхлопа",
				""));

		errTable.Add("P0471", new ErrorsTableItem(ERRTYPE_SOFT, "Выход за диапазон сигнала датчика давления выхлопа",
				""));

		errTable.Add("P0472", new ErrorsTableItem(ERRTYPE_SOFT, "Низкий уровень сигнала датчика давления выхлопа",
				""));

		errTable.Add("P0473", new ErrorsTableItem(ERRTYPE_SOFT, "Высокий уровень сигнала датчика давления выхлопа",
				""));

		errTable.Add("P0474", new ErrorsTableItem(ERRTYPE_SOFT, "Неустойчивый сигнал датчика давления выхлопа",
				""));

		errTable.Add("P0475", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность клапана контроля давления выхлопа",
				""));

		errTable.Add("P0476", new ErrorsTableItem(ERRTYPE_SOFT, "Клапан контроля давления выхлопа - не действует",
				""));

		errTable.Add("P0477", new ErrorsTableItem(ERRTYPE_SOFT, "Клапан контроля давления выхлопа в нижнем положении",
				""));

		errTable.Add("P0478", new ErrorsTableItem(ERRTYPE_SOFT, "Клапан контроля давления выхлопа в верхнем положении",
				""));

		errTable.Add("P0479", new ErrorsTableItem(ERRTYPE_SOFT, "Неустойчивая работа клапан контроля давления выхлопа",
				""));

		// HARD entry whose second text holds line breaks as \r\n; the report passes it through
		// String2RTF with the rest of the comment.
		errTable.Add("P0480", new ErrorsTableItem(ERRTYPE_HARD, "Цепь управления реле вентилятора 1 системы охлаждения, обрыв или замыкание",
				"Возможны 2 варианта:\r\n1) При включении зажигания вентилятор системы охлаждения включается и работает непрерывно, можно ехать до СТО.\r\n2) Вентилятор не включается. В этом случае существует большая опасность перегрева двигателя. Движение не желательно, обратитесь на СТО."));

		// P0481 to P0485 use MEDIUM, below the HARD level of P0480.
		errTable.Add("P0481", new ErrorsTableItem(ERRTYPE_MEDIUM, "Цепь управления реле вентилятора 2 системы охлаждения, обрыв или замыкание",
				""));

		errTable.Add("P0482", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность цепи управления вторым вентилятором охлаждения",
				""));

		errTable.Add("P0483", new ErrorsTableItem(ERRTYPE_MEDIUM, "Перегрузка вентилятора охлаждения",
				""));

		errTable.Add("P0484", new ErrorsTableItem(ERRTYPE_MEDIUM, "Не прошел тест вентилятора охлаждения",
				""));

		errTable.Add("P0485", new ErrorsTableItem(ERRTYPE_MEDIUM, "Замыкание в цепи  питания или заземления вентилятора охлаждения",
				""));

		// P0486 to P0492 use SEMISOFT.
		errTable.Add("P0486", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи управления клапаном В EGR",
				""));

		errTable.Add("P0487", new ErrorsTableItem(ERRTYPE_SEMISOFT, "EGR, датчик дроссельной заслонки - неисправность",
				""));

		errTable.Add("P0488", new ErrorsTableItem(ERRTYPE_SEMISOFT, "EGR, датчик дроссельной заслонки - выход за диапазон",
				""));

		errTable.Add("P0489", new ErrorsTableItem(ERRTYPE_SEMISOFT, "EGR - низкий уровень",
				""));

		errTable.Add("P0490", new ErrorsTableItem(ERRTYPE_SEMISOFT, "EGR - высокий уровень",
				""));

		errTable.Add("P0491", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность системы вторичного воздуха (банк 1)",
				""));

		errTable.Add("P0492", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность системы вторичного воздуха (банк 2)",
				""));

		// P0493 to P0495 use MEDIUM.
		errTable.Add("P0493", new ErrorsTableItem(ERRTYPE_MEDIUM, "Вентилятор охлаждения - превышение оборотов",
				""));

		errTable.Add("P0494", new ErrorsTableItem(ERRTYPE_MEDIUM, "Вентилятор охлаждения - низкие обороты",
				""));

		errTable.Add("P0495", new ErrorsTableItem(ERRTYPE_MEDIUM, "Вентилятор охлаждения - высокие обороты",
				""));

		// P0496 to P0499 use SEMISOFT.
		errTable.Add("P0496", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Адсорбер - большой поток",
				""));

		errTable.Add("P0497", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Адсорбер - малый поток",
				""));

		errTable.Add("P0498", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Цепь управления адсорбера - высокий уровень",
				""));

		errTable.Add("P0499", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Цепь управления адсорбера - низкий уровень",
				""));

		// P0500 to P0503 use SOFT; P0504 has no entry, so it gets the fallback item.
		errTable.Add("P0500", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик скорости автомобиля неисправен",
				""));

		errTable.Add("P0501", new ErrorsTableItem(ERRTYPE_SOFT, "Выход за диапазон сигнала датчика скорости",
				""));

		errTable.Add("P0502", new ErrorsTableItem(ERRTYPE_SOFT, "Низкий уровень сигнала датчика скорости",
				""));

		errTable.Add("P0503", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик скорости автомобиля, неустойчивый сигнал",
				""));

		// P0505 to P0511 continue at SOFT.
		errTable.Add("P0505", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность в системе регулировангия холостого хода",
				""));

		errTable.Add("P0506", new ErrorsTableItem(ERRTYPE_SOFT, "Регулятор холостого хода заблокирован, низкие обороты холостого хода",
				""));

		errTable.Add("P0507", new ErrorsTableItem(ERRTYPE_SOFT, "Регулятор холостого хода заблокирован, высокие обороты холостого хода",
				""));

		errTable.Add("P0508", new ErrorsTableItem(ERRTYPE_SOFT, "Регулятор ХХ низкий уровень",
				""));

		errTable.Add("P0509", new ErrorsTableItem(ERRTYPE_SOFT, "Регулятор ХХ высокий уровень",
				""));

		errTable.Add("P0510", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность датчика закрытого положения дроссельной заслонки",
				""));

		errTable.Add("P0511", new ErrorsTableItem(ERRTYPE_SOFT, "Регулятор ХХ неисправность",
				""));

		// P0512 is SEMISOFT and P0513 MEDIUM, each set on its own.
		errTable.Add("P0512", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправнось цепи запроса стартера",
				""));

		errTable.Add("P0513", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неправильный ключ иммобилизатора",
				""));

		// P0514 to P0517 use SEMISOFT.
		errTable.Add("P0514", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик температуры аккумулятора - выход за диапазон",
				""));

		errTable.Add("P0515", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик температуры аккумулятора - неисправность",
				""));

		errTable.Add("P0516", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик температуры аккумулятора - низкий уровень",
				""));

		errTable.Add("P0517", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Датчик температуры аккумулятора - высокий уровень",
				""));

		// P0518 and P0519 use SOFT.
		errTable.Add("P0518", new ErrorsTableItem(ERRTYPE_SOFT, "Регулятор ХХ - неустойчивый сигнал",
				""));

		errTable.Add("P0519", new ErrorsTableItem(ERRTYPE_SOFT, "Регулятор ХХ - ошибка исполнения",
				""));

		// P0520 to P0523 use MEDIUM.
		errTable.Add("P0520", new ErrorsTableItem(ERRTYPE_MEDIUM, "Ошибка сигнала датчика давления масла",
				""));

		errTable.Add("P0521", new ErrorsTableItem(ERRTYPE_MEDIUM, "Выход за диапазон сигнала датчика давления масла",
				""));

		errTable.Add("P0522", new ErrorsTableItem(ERRTYPE_MEDIUM, "Низкий уровень сигнала датчика давления масла",
				""));

		errTable.Add("P0523", new ErrorsTableItem(ERRTYPE_MEDIUM, "Высокий уровень сигнала датчика давления масла",
				""));

		// HARD severity with an empty second text, so unlike the other HARD entries the report
		// prints no italic line for it.
		errTable.Add("P0524", new ErrorsTableItem(ERRTYPE_HARD, "Низкое давление масла",
				""));

		// P0525 is SOFT, between MEDIUM neighbours.
		errTable.Add("P0525", new ErrorsTableItem(ERRTYPE_SOFT, "Управление соленоидом круиз-контроля - выход за диапазон",
				""));

		// P0526 through P0539 are MEDIUM.
		errTable.Add("P0526", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости вентилятора охлаждения - неисправность",
				""));

		errTable.Add("P0527", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости вентилятора охлаждения - выход за диапазон",
				""));

		errTable.Add("P0528", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости вентилятора охлаждения - нет сигнала",
				""));

		errTable.Add("P0529", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости вентилятора охлаждения - неустойчивый сигнал",
				""));

		errTable.Add("P0530", new ErrorsTableItem(ERRTYPE_MEDIUM, "Ошибка сигнала датчика давления хладагента кондиционера",
				""));

		errTable.Add("P0531", new ErrorsTableItem(ERRTYPE_MEDIUM, "Выход за диапазон сигнала датчика давления хладагента кондиционера",
				""));

		errTable.Add("P0532", new ErrorsTableItem(ERRTYPE_MEDIUM, "Низкий уровень сигнала датчика давления хладагента кондиционера",
				""));

		errTable.Add("P0533", new ErrorsTableItem(ERRTYPE_MEDIUM, "Высокий уровень сигнала датчика давления хладагента кондиционера",
				""));

		errTable.Add("P0534", new ErrorsTableItem(ERRTYPE_MEDIUM, "Утечка хладагента из кондиционера",
				""));

		errTable.Add("P0535", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры кондиционера - неисправность",
				""));

		errTable.Add("P0536", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры кондиционера - выход за диапазон",
				""));

		errTable.Add("P0537", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры кондиционера - низкий уровень",
				""));

		errTable.Add("P0538", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры кондиционера - высокий уровень",
				""));

		errTable.Add("P0539", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры кондиционера - неустойчивый сигнал",
				""));

		// P0540 through P0549 are SOFT.
		errTable.Add("P0540", new ErrorsTableItem(ERRTYPE_SOFT, "Нагреватель впускного воздуха А - неисправность",
				""));

		errTable.Add("P0541", new ErrorsTableItem(ERRTYPE_SOFT, "Нагреватель впускного воздуха А - низкий уровень",
				""));

		errTable.Add("P0542", new ErrorsTableItem(ERRTYPE_SOFT, "Нагреватель впускного воздуха А - высокий уровень",
				""));

		errTable.Add("P0543", new ErrorsTableItem(ERRTYPE_SOFT, "Нагреватель впускного воздуха А - обрыв",
				""));

		errTable.Add("P0544", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик температуры EGR (банк 1) - неисправность",
				""));

		errTable.Add("P0545", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик температуры EGR (банк 1) - низкий уровень",
				""));

		errTable.Add("P0546", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик температуры EGR (банк 1) - высокий уровень",
				""));

		errTable.Add("P0547", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик температуры EGR (банк 2) - неисправность",
				""));

		errTable.Add("P0548", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик температуры EGR (банк 2) - низкий уровень",
				""));

		errTable.Add("P0549", new ErrorsTableItem(ERRTYPE_SOFT, "Датчик температуры EGR (банк 2) - высокий уровень",
				""));

		// P0550 to P0554 use SEMISOFT.
		errTable.Add("P0550", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность в цепи датчика давления ГУР",
				""));

		errTable.Add("P0551", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Выход за диапазон сигнала датчика давления ГУР",
				""));

		errTable.Add("P0552", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала датчика давления ГУР",
				""));

		errTable.Add("P0553", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала датчика давления ГУР",
				""));

		errTable.Add("P0554", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неустойчивый сигнал датчика давления ГУР",
				""));

		// P0555 to P0560 use MEDIUM.
		errTable.Add("P0555", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик давления тормоза - неисправность",
				""));

		errTable.Add("P0556", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик давления тормоза - выход за диапазон",
				""));

		errTable.Add("P0557", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик давления тормоза - низкий уровень",
				""));

		errTable.Add("P0558", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик давления тормоза - высокий уровень",
				""));

		errTable.Add("P0559", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик давления тормоза - неустойчивый сигнал",
				""));

		errTable.Add("P0560", new ErrorsTableItem(ERRTYPE_MEDIUM, "Бортовое напряжение ниже порога работоспособности системы",
				""));

		// P0561 through P0581 are SEMISOFT.
		errTable.Add("P0561", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нестабильное напряжение бортовой сети",
				""));

		errTable.Add("P0562", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Бортовое напряжение, низкий уровень",
				""));

		errTable.Add("P0563", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Бортовое напряжение, высокий уровень",
				""));

		errTable.Add("P0564", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Многофункциональный переключатель А круиз-контроля - неисправность",
				""));

		errTable.Add("P0565", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неверный сигнал ON круиз-контроля",
				""));

		errTable.Add("P0566", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неверный сигнал OFF круиз-контроля",
				""));

		errTable.Add("P0567", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неверный сигнал RESUME круиз-контроля",
				""));

		errTable.Add("P0568", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неверный сигнал SET круиз-контроля",
				""));

		errTable.Add("P0569", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неверный сигнал движения накатом круиз-контроля",
				""));

		errTable.Add("P0570", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неверный сигнал ускорения круиз-контроля",
				""));

		errTable.Add("P0571", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Нет сигнала торможения круиз-контроля",
				""));

		errTable.Add("P0572", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Низкий уровень сигнала торможения круиз-контроля",
				""));

		errTable.Add("P0573", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Высокий уровень сигнала торможения круиз-контроля",
				""));

		errTable.Add("P0574", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Система круиз-контроля - cлишком высокое значение скорости",
				""));

		errTable.Add("P0575", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Круиз-контроль - неисправность входной цепи",
				""));

		errTable.Add("P0576", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Круиз-контроль - низкий уровень входной цепи",
				""));

		errTable.Add("P0577", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Круиз-контроль - высокий уровень входной цепи",
				""));

		errTable.Add("P0578", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Многофункциональный переключатель А круиз-контроля поврежден",
				""));

		errTable.Add("P0579", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Многофункциональный переключатель А круиз-контроля - выход за диапазон",
				""));

		errTable.Add("P0580", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Многофункциональный переключатель А круиз-контроля - низкий уровень",
				""));

		errTable.Add("P0581", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Многофункциональный переключатель А круиз-контроля - высокий уровень",
				""));

		// P0582 through P0596 are SOFT.
		errTable.Add("P0582", new ErrorsTableItem(ERRTYPE_SOFT, "Круиз-контроль, вакуум-контроль - обрыв цепи",
				""));

		errTable.Add("P0583", new ErrorsTableItem(ERRTYPE_SOFT, "Круиз-контроль, вакуум-контроль - низкий уровень",
				""));

		errTable.Add("P0584", new ErrorsTableItem(ERRTYPE_SOFT, "Круиз-контроль, вакуум-контроль - высокий уровень",
				""));

		errTable.Add("P0585", new ErrorsTableItem(ERRTYPE_SOFT, "Несоответствие переключателей А и B круиз-контроля",
				""));

		errTable.Add("P0586", new ErrorsTableItem(ERRTYPE_SOFT, "Круиз контроль, воздушный клапан - разрыв цепи",
				""));

		errTable.Add("P0587", new ErrorsTableItem(ERRTYPE_SOFT, "Круиз контроль, воздушный клапан - низкий уровень",
				""));

		errTable.Add("P0588", new ErrorsTableItem(ERRTYPE_SOFT, "Круиз контроль, воздушный клапан - высокий уровень",
				""));

		errTable.Add("P0589", new ErrorsTableItem(ERRTYPE_SOFT, "Многофункциональный переключатель B круиз-контроля - неисправночть",
				""));

		errTable.Add("P0590", new ErrorsTableItem(ERRTYPE_SOFT, "Многофункциональный переключатель B круиз-контроля поврежден",
				""));

		errTable.Add("P0591", new ErrorsTableItem(ERRTYPE_SOFT, "Многофункциональный переключатель B круиз-контроля - выход за диапазон",
				""));

		errTable.Add("P0592", new ErrorsTableItem(ERRTYPE_SOFT, "Многофункциональный переключатель B круиз-контроля - низкий уровень",
				""));

		errTable.Add("P0593", new ErrorsTableItem(ERRTYPE_SOFT, "Многофункциональный переключатель B круиз-контроля - высокий уровень",
				""));

		errTable.Add("P0594", new ErrorsTableItem(ERRTYPE_SOFT, "Управление соленоидом круиз-контроля - обрыв цепи",
				""));

		errTable.Add("P0595", new ErrorsTableItem(ERRTYPE_SOFT, "Управление соленоидом круиз-контроля - низкий уровень",
				""));

		errTable.Add("P0596", new ErrorsTableItem(ERRTYPE_SOFT, "Управление соленоидом круиз-контроля - высокий уровень",
				""));

		// P0597 to P0599 use MEDIUM.
		errTable.Add("P0597", new ErrorsTableItem(ERRTYPE_MEDIUM, "Упрарление нагревателем термостата - обрыв цепи",
				""));

		errTable.Add("P0598", new ErrorsTableItem(ERRTYPE_MEDIUM, "Упрарление нагревателем термостата - низкий уровень",
				""));

		errTable.Add("P0599", new ErrorsTableItem(ERRTYPE_MEDIUM, "Упрарление нагревателем термостата - высокий уровень",
				""));

		// P0600 to P0614 use SEMISOFT; P0607 has no entry.
		errTable.Add("P0600", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка линии связи",
				""));

		errTable.Add("P0601", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка контрольной суммы FLASH-памяти",
				""));

		errTable.Add("P0602", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка модуля управления",
				""));

		errTable.Add("P0603", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка контрольной суммы внешнего ОЗУ",
				""));

		errTable.Add("P0604", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка контрольной суммы внутреннего ОЗУ",
				""));

		errTable.Add("P0605", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка ПЗУ",
				""));

		errTable.Add("P0606", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка импульсно-кодового процессора",
				""));

		errTable.Add("P0608", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка выхода А контрольного модуля VSS",
				""));

		errTable.Add("P0609", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Ошибка выхода В контрольного модуля VSS",
				""));

		errTable.Add("P0610", new ErrorsTableItem(ERRTYPE_SEMISOFT, "ЭБУ - ошибка настроек автомобиля",
				""));

		errTable.Add("P0611", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впрыском топлива - ошибка выполнения",
				""));

		errTable.Add("P0612", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Управление впрыском топлива - неисправность управляющего реле",
				""));

		errTable.Add("P0613", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Блок управления трансмиссией - ошибка процессора",
				""));

		errTable.Add("P0614", new ErrorsTableItem(ERRTYPE_SEMISOFT, "ЭБУ / блок управления трансмиссией - несоответствие",
				""));

		// P0615 to P0617 are HARD and share one advice text, so each prints the same italic line
		// in the report.
		errTable.Add("P0615", new ErrorsTableItem(ERRTYPE_HARD, "Цепь управления реле стартера - обрыв цепи",
				"Если при попытке завести двигатель стартер не включается, требуется квалифицированная помощь специалиста."));

		errTable.Add("P0616", new ErrorsTableItem(ERRTYPE_HARD, "Цепь управления реле стартера - замыкание на массу",
				"Если при попытке завести двигатель стартер не включается, требуется квалифицированная помощь специалиста."));

		errTable.Add("P0617", new ErrorsTableItem(ERRTYPE_HARD, "Цепь управления реле стартера - замыкание на +12В",
				"Если при попытке завести двигатель стартер не включается, требуется квалифицированная помощь специалиста."));

		// P0618 to P0624 use SEMISOFT; codes from P0625 to P0649 have no entry.
		errTable.Add("P0618", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Альтернативный блок контроля топлива - ошибка внешней памяти",
				""));

		errTable.Add("P0619", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Альтернативный блок контроля топлива - ошибка ОЗУ/ПЗУ",
				""));

		errTable.Add("P0620", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи управления генератором",
				""));

		errTable.Add("P0621", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи лампы зарядки генератора",
				""));

		errTable.Add("P0622", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи обмотки возбуждения генератора",
				""));

		errTable.Add("P0623", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи контроля лампы генератора",
				""));

		errTable.Add("P0624", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи контроля лампы залива горловины",
				""));

		// P0650 is SOFT; P0651 to P0653 have no entry.
		errTable.Add("P0650", new ErrorsTableItem(ERRTYPE_SOFT, "Неисправность контрольной лампы (MIL)",
				""));

		// P0654 to P0656 use SEMISOFT; the table then jumps to P0700.
		errTable.Add("P0654", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи сигнала частоты вращения",
				""));

		errTable.Add("P0655", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи контрольной лампы перегрева двигателя",
				""));

		errTable.Add("P0656", new ErrorsTableItem(ERRTYPE_SEMISOFT, "Неисправность цепи датчика уровня топлива",
				""));

		// From P0700 to the end of the table every entry is MEDIUM.
		errTable.Add("P0700", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность системы управления трансмиссией",
				""));

		errTable.Add("P0701", new ErrorsTableItem(ERRTYPE_MEDIUM, "Выход за дипазон сигнала управления трансмиссией",
				""));

		errTable.Add("P0702", new ErrorsTableItem(ERRTYPE_MEDIUM, "Электронная система управления трансмиссией",
				""));

		errTable.Add("P0703", new ErrorsTableItem(ERRTYPE_MEDIUM, "Переключатель блокировки гидротрансформатора - неисправность",
				""));

		errTable.Add("P0704", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность цепи управления муфтой сцепления",
				""));

		errTable.Add("P0705", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность датчика положения АКП",
				""));

		errTable.Add("P0706", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик положения АКП - выход за диапазон",
				""));

		errTable.Add("P0707", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик положения АКП - низкий уровень сигнала",
				""));

		errTable.Add("P0708", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик положения АКП - высокий уровень сигнала",
				""));

		errTable.Add("P0709", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик положения АКП - неустойчивый сигнал",
				""));

		errTable.Add("P0710", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность датчика температуры масла АКП",
				""));

		errTable.Add("P0711", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры масла АКП - выход за диапазон",
				""));

		errTable.Add("P0712", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры масла АКП - низкий уровень сигнала",
				""));

		errTable.Add("P0713", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры масла АКП - высокий уровень сигнала",
				""));

		errTable.Add("P0714", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик температуры масла АКП - неустойчивый сигнал",
				""));

		errTable.Add("P0715", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность датчика скорости турбины АКП",
				""));

		errTable.Add("P0716", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости турбины АКП - выход за диапазон",
				""));

		errTable.Add("P0717", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости турбины АКП - нет сигнала",
				""));

		errTable.Add("P0718", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости турбины АКП - неустойчивый сигнал",
				""));

		errTable.Add("P0719", new ErrorsTableItem(ERRTYPE_MEDIUM, "Переключатель блокировки гидротрансформатора - низкий уровень",
				""));

		errTable.Add("P0720", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность цепи датчика скорости АКП",
				""));

		errTable.Add("P0721", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости АКП - выход за диапазон",
				""));

		errTable.Add("P0722", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости АКП - нет сигнала",
				""));

		errTable.Add("P0723", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик скорости АКП - неустойчивый сигнал",
				""));

		errTable.Add("P0724", new ErrorsTableItem(ERRTYPE_MEDIUM, "Переключатель блокировки гидротрансформатора - высокий уровень",
				""));

		errTable.Add("P0725", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность цепи датчика частоты вращения двигателя",
				""));

		errTable.Add("P0726", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик частоты вращения двигателя - выход за диапазон",
				""));

		errTable.Add("P0727", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик частоты вращения двигателя - нет сигнала",
				""));

		errTable.Add("P0728", new ErrorsTableItem(ERRTYPE_MEDIUM, "Датчик частоты вращения двигателя - неустойчивый сигнал",
				""));

		// P0729 has no entry, so the report shows the fallback item for it.
		errTable.Add("P0730", new ErrorsTableItem(ERRTYPE_MEDIUM, "Некорректное передаточное число",
				""));

		errTable.Add("P0731", new ErrorsTableItem(ERRTYPE_MEDIUM, "Передача 1 - некорректное передаточной число",
				""));

		errTable.Add("P0732", new ErrorsTableItem(ERRTYPE_MEDIUM, "Передача 2 - некорректное передаточной число",
				""));

		errTable.Add("P0733", new ErrorsTableItem(ERRTYPE_MEDIUM, "Передача 3 - некорректное передаточной число",
				""));

		errTable.Add("P0734", new ErrorsTableItem(ERRTYPE_MEDIUM, "Передача 4 - некорректное передаточной число",
				""));

		errTable.Add("P0735", new ErrorsTableItem(ERRTYPE_MEDIUM, "Передача 5 - некорректное передаточной число",
				""));

		errTable.Add("P0736", new ErrorsTableItem(ERRTYPE_MEDIUM, "Реверс - некорректное передаточной число",
				""));

		// P0737 to P0739 have no entry; the clutch and solenoid groups that follow come in fives
		// per item.
		errTable.Add("P0740", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность муфты гидротрансформатора",
				""));

		errTable.Add("P0741", new ErrorsTableItem(ERRTYPE_MEDIUM, "Муфта гидротрансформатора заблокирована",
				""));

		errTable.Add("P0742", new ErrorsTableItem(ERRTYPE_MEDIUM, "Муфта гидротрансформатора разблокирована",
				""));

		errTable.Add("P0743", new ErrorsTableItem(ERRTYPE_MEDIUM, "Муфта гидротрансформатора - электроника",
				""));

		errTable.Add("P0744", new ErrorsTableItem(ERRTYPE_MEDIUM, "Муфта гидротрансформатора - неустойчивая работа",
				""));

		errTable.Add("P0745", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность муфты соленоида управления давлением",
				""));

		errTable.Add("P0746", new ErrorsTableItem(ERRTYPE_MEDIUM, "Муфта соленоида управления давлением заблокирована",
				""));

		errTable.Add("P0747", new ErrorsTableItem(ERRTYPE_MEDIUM, "Муфта соленоида управления давлением разблокирована",
				""));

		errTable.Add("P0748", new ErrorsTableItem(ERRTYPE_MEDIUM, "Муфта соленоида управления давлением - электроника",
				""));

		errTable.Add("P0749", new ErrorsTableItem(ERRTYPE_MEDIUM, "Муфта соленоида управления давлением - неустойчивая работа",
				""));

		errTable.Add("P0750", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность включающего соленоида А",
				""));

		errTable.Add("P0751", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид А заблокирован",
				""));

		errTable.Add("P0752", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид А разблокирован",
				""));

		errTable.Add("P0753", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид А - электроника",
				""));

		errTable.Add("P0754", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид А - неустойчивая работа",
				""));

		errTable.Add("P0755", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность включающего соленоида B",
				""));

		errTable.Add("P0756", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид B заблокирован",
				""));

		errTable.Add("P0757", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид B разблокирован",
				""));

		errTable.Add("P0758", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид B - электроника",
				""));

		errTable.Add("P0759", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид B - неустойчивая работа",
				""));

		errTable.Add("P0760", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность включающего соленоида C",
				""));

		errTable.Add("P0761", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид C заблокирован",
				""));

		errTable.Add("P0762", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид C разблокирован",
				""));

		errTable.Add("P0763", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид C - электроника",
				""));

		errTable.Add("P0764", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид C - неустойчивая работа",
				""));

		errTable.Add("P0765", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность включающего соленоида D",
				""));

		errTable.Add("P0766", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид D заблокирован",
				""));

		errTable.Add("P0767", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид D разблокирован",
				""));

		errTable.Add("P0768", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид D - электроника",
				""));

		errTable.Add("P0769", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид D - неустойчивая работа",
				""));

		errTable.Add("P0770", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность включающего соленоида E",
				""));

		errTable.Add("P0771", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид E заблокирован",
				""));

		errTable.Add("P0772", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид E разблокирован",
				""));

		errTable.Add("P0773", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид E - электроника",
				""));

		errTable.Add("P0774", new ErrorsTableItem(ERRTYPE_MEDIUM, "Включающий соленоид E - неустойчивая работа",
				""));

		// P0775 to P0779 have no entry before this shift group.
		errTable.Add("P0780", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность переключателя АКП",
				""));

		errTable.Add("P0781", new ErrorsTableItem(ERRTYPE_MEDIUM, "Ошибка переключения с 1 передачи на 2",
				""));

		errTable.Add("P0782", new ErrorsTableItem(ERRTYPE_MEDIUM, "Ошибка переключения с 2 передачи на 3",
				""));

		errTable.Add("P0783", new ErrorsTableItem(ERRTYPE_MEDIUM, "Ошибка переключения с 3 передачи на 4",
				""));

		errTable.Add("P0784", new ErrorsTableItem(ERRTYPE_MEDIUM, "Ошибка переключения с 4 передачи на 5",
				""));

		errTable.Add("P0785", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность соленоида синхронизации",
				""));

		errTable.Add("P0786", new ErrorsTableItem(ERRTYPE_MEDIUM, "Соленоид синхронизации - выход за рабочий режим",
				""));

		errTable.Add("P0787", new ErrorsTableItem(ERRTYPE_MEDIUM, "Соленоид синхронизации - замыкание на массу",
				""));

		errTable.Add("P0788", new ErrorsTableItem(ERRTYPE_MEDIUM, "Соленоид синхронизации - замыкание на +12В",
				""));

		errTable.Add("P0789", new ErrorsTableItem(ERRTYPE_MEDIUM, "Соленоид синхронизации - неустойчивая работа",
				""));

		errTable.Add("P0790", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность цепи переключателя АКП норма/спорт",
				""));

		// P0791 to P0800 and P0802 have no entries; P0804 is the last code this method adds.
		errTable.Add("P0801", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность цепи запрещения реверса",
				""));

		errTable.Add("P0803", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность цепи соленоида повышения передачи",
				""));

		errTable.Add("P0804", new ErrorsTableItem(ERRTYPE_MEDIUM, "Неисправность контрольной лампы включения повышеной передачи",
				""));
		}

		#endregion
	}
}
