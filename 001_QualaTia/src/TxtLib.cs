#pragma warning disable 1591

namespace QualaTia
{
	/// <summary>
	///   Ресурсный класс со строго типизированными ресурсами.
	/// </summary>
	public class TxtLib
	{
        /// <summary>
        /// Being const, these captions and messages are compile-time literals copied into every
        /// caller, unlike the writable static fields further down whose values LoadTexts can
        /// replace.
        /// </summary>
        public const string capConfirmDelTrip = "Удаление поездки";
        public const string capConfirmDelAllTrips = "Удаление поездок";
        public const string capTripCompResetCellsSettings = "Сброс настроек";

        public const string msgNotSupportedOnSmartphone = "Данная функция не поддерживается в Smartphone-версии операционной системы Windows Mobile. Для программы QualaTia рекомендуется использовать устройства с полной версией Windows Mobile.";
        public const string msgAdapterUnknownType = "Неизветный тип адаптера.";
        public const string msgAdapterSNNotFound = "Не определен серийный номер адаптера BT-ECU. Убедитесь, что при подключении к адаптеру правильно выбрано устройство. Если выбрано верно, отключите временно питание.";
        public const string msgAdapterWrongSN = "Неверно выбрано устройство BT-ECU для подключения по Bluetooth.";
        public const string msgAdapterIncompatible = "Несовместимый тип или версия адаптера BT-ECU.";
        public const string msgErrorOnPortOpen = "Не удалось подключиться к адаптеру. Убедитесь что адаптер подключен, находится на доступном расстоянии и не занят другим устройством (программой).";
        /// <summary>
        /// These are phrased as yes/no questions. Shown through ShowQuestion, a true result means
        /// the user chose Yes to retrying or restoring the connection.
        /// </summary>
        public const string msgRetryConnection = "Не удалось подключиться к адаптеру BT-ECU. Повторить попытку?";
        public const string msgBadConnectionWithAdapter = "Нет соединения с адаптером BT-ECU по Bluetooth. Восстановить соединение с адаптером?";
        public const string msgBadConnectionWithECU = "Нет ответа от блока управления двигателем. Повторить попытку соединения с ЭБУ?";
        public const string msgCanNotStartMonitoring = "Не удалось инициализировать соединение. Убедитесь что зажигание включено и адаптер подключен.";
        /// <summary>
        /// Confirmation bodies for deletion. When shown through ShowQuestion, No is the default
        /// button, so accepting the dialog with Enter returns false.
        /// </summary>
        public const string msgConfirmDelTrip = "Учалить данные выбранной поездки?";
        public const string msgConfirmDelAllTrips = "Учалить данные всех поездок?";
        public const string msgCanNotDeleteTrip = "Не удается удалить данные поездки.";

        public const string msgTripCompResetCellsSettings = "Восстановить исходный набор параметров и настройки контроля значений параметров?";
        public const string msgNotReadyToResetErrors = "Выполнены не все условия для сброса ошибок. Сброс ошибок можно выполнять только при включенном зажигании и неработающем двигателе.";
        public const string msgResetErrorsFailed = "Нет ответа от ЭБУ, либо некорректный ответ. Возможно сброс ошибок не был выполнен со стороны ЭБУ.";
        public const string msgResetECUSuccessed = "Сброс адаптаций выполнен";
        public const string msgResetECUFailed = "Нет ответа от ЭБУ, либо некорректный ответ. Возможно сброс адаптаций не был выполнен со стороны ЭБУ.";

        /// <summary>
        /// A composite format string: the caller's String.Format arguments fill {0} and {1}, and \n
        /// splits the text into two lines inside the dialog. For example, arguments ("A", "B")
        /// produce a first line ending in A and a second line reading B.
        /// </summary>
        public const string txtAbout_ProgramInfo = "Версия {0}\n{1}";
        public const string txtAbout_AdapterInfo = "Тип: {0}\nПрошивка: {1}";
        /// <summary>
        /// Takes three format arguments. {0} and {1} are joined by a dot and {2} follows, so ("A",
        /// "B", "C") yields "тип A.B, прошивка C". A translation must keep indexes 0 to 2, because
        /// String.Format throws FormatException when a placeholder index is not below the argument
        /// count.
        /// </summary>
        public const string txtAbout_CompatibleAdapters = "Для работы программы необходим адаптер BT-ECU: тип {0}.{1}, прошивка {2}.";
        /// <summary>
        /// Multi-line block: single \n sequences break lines, and the doubled \n leaves one blank
        /// line between the first sentence and the rest.
        /// </summary>
        public const string txtAbout_DeveloperInfo = "ООО \"Пример Лаб\" - Разработчик и производитель профессионального автодиагностического оборудования.\n\nГород, Россия\nтел/факс: +7 000 000-00-00, 000-00-01\ne-mail: info@vendor.example\nwww.product.example\nwww.vendor.example";

        /// <summary>
        /// A fallback description and comment pair whose text covers a trouble code that has no
        /// decoding.
        /// </summary>
        public const string txtUndefinedError_Description   = "Неизвестная ошибка";
        public const string txtUndefinedError_Comment       = "Не найдена расшифровка данного кода ошибки. За расшифровкой кода обратитесь к документации производителя автомобиля";

        /// <summary>
        /// Protocol display names. The two combined entries hold the same pair of standards in
        /// opposite order.
        /// </summary>
        public const string protocolOBD_ISO9141 = "ISO 9141";
        public const string protocolOBD_ISO14230 = "ISO 14230";
        public const string protocolOBD_ISO9141_ISO14230 = "ISO 9141/14230";
        public const string protocolOBD_ISO14230_ISO9141 = "ISO 14230/9141";

        /// <summary>
        /// A fixed serial string of four hyphen-separated groups of four characters. As a const it
        /// stays the same in every locale.
        /// </summary>
        public const string serialNo_DEMO = "DEMO-DEMO-DEMO-DEMO";

        /// <summary>
        /// Every member is static, so an instance carries no state and this constructor does
        /// nothing.
        /// </summary>
        public TxtLib()
        {
        }

        /// <summary>
        /// Opens a modal Yes/No box and returns true only when the result is DialogResult.Yes.
        /// Button2 makes No the default, so pressing Enter, or any outcome other than Yes, yields
        /// false. Unlike ShowWarning and ShowError, nothing is traced here.
        /// </summary>
        public static bool ShowQuestion(string msg, string cap)
        {
            return System.Windows.Forms.MessageBox.Show(msg, cap, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// A single OK button with the Asterisk (information) icon. The dialog result is discarded,
        /// and unlike the warning and error helpers the message is not traced.
        /// </summary>
        public static void ShowInfo(string msg, string cap)
        {
            System.Windows.Forms.MessageBox.Show(msg, cap, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Reads capInfo at the moment of the call, so once LoadTexts has run, the localized
        /// caption appears.
        /// </summary>
        public static void ShowInfo(string msg)
        {
            ShowInfo(msg, capInfo);
        }

        /// <summary>
        /// Hands the message to GarroTo.Tools.Trace.TRACE, prefixed with "Warning shown: ", before
        /// the modal box blocks the calling thread until OK is pressed. Exclamation selects the
        /// warning icon.
        /// </summary>
        public static void ShowWarning(string msg, string cap)
        {
            GarroTo.Tools.Trace.TRACE("Warning shown: " + msg);
            System.Windows.Forms.MessageBox.Show(msg, cap, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The caption is capWarning as it stands when this overload is called.
        /// </summary>
        public static void ShowWarning(string msg)
        {
            ShowWarning(msg, capWarning);
        }

        /// <summary>
        /// Same order as ShowWarning: the text goes to TRACE first with an "Error shown: " prefix,
        /// then a blocking OK box with the Hand (stop) icon appears.
        /// </summary>
        public static void ShowError(string msg, string cap)
        {
            GarroTo.Tools.Trace.TRACE("Error shown: " + msg);
            System.Windows.Forms.MessageBox.Show(msg, cap, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The caption is capError as it stands at call time, localized if LoadTexts has already
        /// run.
        /// </summary>
        public static void ShowError(string msg)
        {
            ShowError(msg, capError);
        }

        // подгрузка локализованных текстов из ресурсов
        public static void LoadTexts()
        {
            // The base name QualaTia.TxtLibRes is looked up in the assembly running this code.
            // Satellite resources for the UI culture supply the translations, with fallback toward
            // the neutral set. A new manager is built on every call, so nothing is cached between
            // calls.
            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("QualaTia.TxtLibRes", System.Reflection.Assembly.GetExecutingAssembly());
            // Only public static fields are returned, so properties such as mUnit_Money are never
            // overwritten here. Each field's exact name serves as its resource key. If a field is
            // renamed but its key is not, that field quietly keeps its Russian default.
            System.Reflection.FieldInfo[] fields = typeof(TxtLib).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            string text;
            foreach (System.Reflection.FieldInfo field in fields)
            {
                // GetString resolves against the current UI culture, so that culture must be set
                // before this loop runs. A later culture change takes effect only when LoadTexts
                // is called again.
                text = resourceManager.GetString(field.Name);
                // A null result means the resources hold no entry with this name, so the field
                // keeps the default from its initializer.
                if (text != null)
                {
                    // The null target addresses the static field. For example, if the resources
                    // map capError to "Error", capError becomes "Error", and every later
                    // ShowError(msg) shows that caption.
                    field.SetValue(null, text);
                }
            }
        }

        // форматы 
        public static string filesFilter_RTF = "Документ RTF|*.rtf";

		// заголовки
		public static string capInfo = "QualaTia";
		/// <summary>
		/// All three generic captions start with identical text. Because they are separate fields,
		/// LoadTexts can translate each one independently.
		/// </summary>
		public static string capWarning = "QualaTia";
		public static string capError = "QualaTia";
		/// <summary>
		/// This caption matches msgConfirmCancelConnection below by suffix and, like it, can be
		/// localized.
		/// </summary>
		public static string capConfirmCancelConnection = "Отменить подключение";
		public static string capConnecting = "Подключение";
        public static string capRestoringConnection = "Восстановление соединения";
        public static string capConfirmOverwrite = "Файл уже существует";
        public static string capResetTrip = "Сброс поездки";
        public static string capTripDistanceWent = "Завершение поездки";

		// надписи
		public static string signParamsReport = "Отчет QualaTia: параметры";
		public static string signErrorsReport = "Отчет QualaTia: коды неисправностей";
		public static string signFuelConsReport = "Отчет расхода топлива QualaTia";

		// сообщения
        public static string msgApplicationComponentNotFound = "Не найдены некоторые компоненты программы QualaTia. Пожалуйста, перезапустите устройство и переустановите программу.";
        public static string msgCanNotSaveAppProperties = "Не удалось сохранить настройки приложения.";
        public static string msgCOMPortNotSelected = "Не выбран COM Port для подключения к BT-ECU";
        public static string msgCorrectInvalidSN = "Указан неверный серийный номер. Вводите все символы строго в соответсвии с серийным номером на корпусе BT-ECU";
        public static string msgConnectiopPropsChanged = "Параметры соединения измененны. Вам необходимо подключиться заново к BT-ECU.";
        public static string msgConfirmCancelConnection = "Подключение еще не установлено. Прервать процесс подключения?";
		/// <summary>
		/// {0} receives the file name. A translation that drops {0} still formats without error but
		/// no longer shows which file would be overwritten.
		/// </summary>
		public static string msgFileAlreadyExists = "Файл {0} уже существует, сохранять?";
		public static string msgFileReadWrtiteError = "Ошибка при работе с файлом или недостаточно свободного места.";
		public static string msgThisIsNotNumeric = "Введенное значение не является числом.";
		public static string msgUnacceptableValueEntered = "Введено неприемлемое значение.";

        public static string msgResetTrip = "Сбросить данные для начала новой поездки?";
        public static string msgTripDistanceWent = "Заданный путь поездки пройден. Для завершения текущей поездки нажмите \"Сброс\".";
        public static string msgEngineWarmedUp = "Двигатель достаточно прогрет. Можно начинать движение."; 
        public static string msgCanNotMonitorFuelConsumption = "ЭБУ предоставляет не все данные, необходимые для расчета расхода топлива"; 

        public static string msgCanNotColibrateUntilStoped = "Для калибровки расчета расхода необходимо остановить съем данных (кнопка \"Пауза\").";
        /// <summary>
        /// The 5 l figure exists only inside these texts. No field here holds it as a number, so
        /// changing the wording does not change any limit.
        /// </summary>
        public static string msgCanNotColibrateWithNoFuelConsumed = "Нет данных для калибровки расчета расхода топлива. Настройку рекомендуется выполнять при суммарном расходе за поездку не менее 5л.";
        public static string msgNotReadyToCorrectlyCalibrateFuelCons = "Собрано недостаточно данных для достоверной калибровки расхода топлива. Настройку рекомендуется выполнять при суммарном расходе за поездку не менее 5л.";
        public static string msgResetFuelConsCalibrationWarning = "Внимание! Сброс калибровки расчета расхода топлива вернет настройки к предустановленным (исходным) значениям."; 
        public static string msgFuelConsCalibrationSaved = "Новые параметры расчета расхода топлива сохранены. Данные последней поездки будут пересчитаны с учетом новых параметров.";
        public static string msgSpeedCalibrationSaved = "Новое значение калибровки скорости сохранено. Данные текущей поездки будут пересчитаны с учетом нового калибровочного коэффициента.";

        /// <summary>
        /// These result texts are plain prose without placeholders, so they can be passed straight
        /// to ShowInfo or ShowError.
        /// </summary>
        public static string msgNoErrorCodes = "Нет кодов ошибок";
        public static string msgResetErrorsSuccessed = "Сброс кодов ошибок выполнен";
        public static string msgNotReadyToResetECU = "Выполнены не все условия для сброса адаптаций. Сброс адаптаций можно выполнять только при включенном зажигании и неработающем двигателе.";
        /// <summary>
        /// Unlike the const protocol names above, this label is a writable static field, so
        /// LoadTexts can localize it.
        /// </summary>
        public static string protocolAUTODETECT = "Автоопределение";

        /// <summary>
        /// Engine-type labels, each a single adjective.
        /// </summary>
        public static string engineGasoline = "Бензиновый";
        public static string engineDiesel = "Дизельный";

		// другие
        public static string statusInitializing = "Инициализация...";
        public static string statusConnected = "Соединен с адаптером";
        public static string statusDisconnected = "Нет соединения";

		/// <summary>
		/// Abbreviated trouble-code status labels. errstatusstrCurrentSaved joins shortened forms
		/// of the Saved and Current labels.
		/// </summary>
		public static string errstatusstrSaved = "Сохр.";
		public static string errstatusstrCurrent = "Тек.";
		public static string errstatusstrCurrentSaved = "Сх. Тк.";
		public static string errstatusstrSingle = "Одн.";

        /// <summary>
        /// Severity comments ranked by the advice they give: Soft still allows driving, Medium
        /// urges prompt repair, and Hard says not to start the engine. Hard_NoComment keeps only
        /// the workshop advice.
        /// </summary>
        public static string errComment_Soft = "Позволяет эксплуатировать автомобиль. Может вызвать затрудненный запуск двигателя, повышенный расход топлива и ухудшение ходовых качеств автомобиля. По возможности обратитесь на СТО в ближайшее время.";
        public static string errComment_SemiSoft = "Для устранения неисправности рекомендуется обратиться на СТО в ближайшее время";
        public static string errComment_Medium = "Желательно незамедлительно обратиться на СТО. Если такой возможности нет, но двигатель заводится - можно продолжить движение в щадящем режиме на малой скорости.";
        public static string errComment_Hard = "Не пытайтесь заводить двигатель. Для устранения неисправности обратитесь на СТО.";
        public static string errComment_Hard_NoComment = "Для устранения неисправности обратитесь на СТО"; 

        /// <summary>
        /// Long help texts, one per OBD-II parameter named in the field. Each is plain prose
        /// without placeholders, so it is shown as is, without String.Format.
        /// </summary>
        public static string paramComment_OBDII_MIL                     = "Индикатор «QualaTia», на приборной панели автомобиля, включается сразу или даже начинает мигать, если обнаружена неисправность связанная с появлением пропусков зажигания в цилиндрах двигателя, что может привести к быстрому выходу из строя каталитического нейтрализатора. В большинстве других случаев индикатор «QualaTia» включается, если неисправность регистрируется контроллером управления двигателем в течение двух поездок подряд, код неисправности  получает статус  «Сохраненная» - «Сохр.».";
        public static string paramComment_OBDII_SAVEDERRORSCOUNT        = "Общее число ошибок со статусом «Сохраненная» зарегистрированных контроллером управления двигателем.";
        public static string paramComment_OBDII_FSSTATUS                = "Отображается текущее состояние системы поддержания оптимального состава топливо воздушной смеси, поступающей в цилиндры двигателя. Для  расчета требуемого количества впрыскиваемого топлива используется петля обратной связи по сигналу датчика концентрации кислорода в выхлопных газах («О2  до катализатора»). Петля закрыта – оптимальный состав смеси поддерживается. Петля открыта – расчет состава смеси производится без обратной связи. В большинстве режимов работы прогретого, исправного двигателя и при исправной системе управления, петля обратной связи должна быть закрыта. Петля обратной связи находится в открытом ( разомкнутом ) состоянии при прогреве двигателя. В ряде других случаев (например при разгоне и торможении) петля так же может кратковременно (на 1-5 с) переходить в открытое состояние, что является нормой. Для неисправной системы управления характерна постоянная работа с открытой петлей обратной связи, при этом контроллер управления двигателем должен зафиксировать соответствующие коды неисправностей.";
        /// <summary>
        /// The pressure figures in this text are in bar, matching mUnit_Bar. They are advisory
        /// text, not limits that this class checks.
        /// </summary>
        public static string paramComment_OBDII_FUELPRESS               = "Величина характеризует давление топлива в системе питания. Давление зависит от модели двигателя и в норме составляет 3 – 4 БАР. Если давление топлива в системе уменьшается до 2 и менее БАР, это может быть признаком чрезмерного засорения фильтра тонкой очистки топлива, либо приемной сетки бензонасоса, или неисправности самого бензонасоса.";
        public static string paramComment_OBDII_LOADVALUE               = "Значение нагрузки для текущего режима работы двигателя. За 100% принимается максимально возможная величина нагрузки в данном режиме, например на холостом ходу.";
        public static string paramComment_OBDII_INTAKEAIRTEMP           = "Температура поступающего в двигатель воздуха. После длительной стоянки автомобиля, начальное значение температуры воздуха на впуске примерно равно температуре окружающей среды. При работе прогретого двигателя эта температура обычно находится в диапазоне 35 – 65 °С, так как поступающий в цилиндры воздух  частично нагревается, что способствует более эффективному образованию топливо воздушной смеси.";
        public static string paramComment_OBDII_THROTTLEPOS             = "Соответствует фактической степени открытия дроссельной заслонки двигателя. В зависимости от типа системы управления двигателем, у части автомобилей, при работе двигателя на холостом ходу данный параметр, в норме, равен 0%, а у других может быть в пределах 7-18%.";
        public static string paramComment_OBDII_VEHICLESPEED            = "У большинства автомобилей отображаемая скорость, как правило, ближе к истинному значению и меньше той, которую показывает спидометр.";
        public static string paramComment_OBDII_ENGINERPM               = "Частота вращения коленчатого вала двигателя (оборотов в минуту).";
        public static string paramComment_OBDII_ITA_FIRSTCYL            = "Зависит от частоты вращения. На режиме холостого хода, для разных моделей двигателей, может находится в пределах от 1-2 до 15-19 гр. поворота коленчатого вала. С ростом частоты вращения угол опережения должен увеличиваться.";
        public static string paramComment_OBDII_MILONDIST               = "Величина пройденного пути c момента фиксации контроллером управления двигателем  первого кода неисправности со статусом «Сохраненная», при котором включается индикатор неисправности QualaTia (смотрите параметры «Индикатор «QualaTia» и «Сохраненных ошибок»).";
        public static string paramComment_OBDII_RUNTM                   = "Время работы двигателя с момента последнего запуска.";
        public static string paramComment_OBDII_FUELINTANK              = "Уровень топлива в баке";
        public static string paramComment_OBDII_VOLTAGE                 = "При работе двигателя величина напряжения должна быть в пределах 13.1 – 14.8 В.";
        public static string paramComment_OBDII_WARMUPSERRRESET         = "Количество запусков двигателя после сброса кодов ошибок. Учитываются только запуски двигателя с циклом прогрева. Значение этого параметра не изменяется после достижения 255.";
        /// <summary>
        /// The millivolt ranges quoted here match the mUnit_miliVolts label. As with the other help
        /// texts, the numbers are wording only.
        /// </summary>
        public static string paramComment_OBDII_O2_Sens1                = "Выходное напряжение датчика кислорода (датчика «О2» или «лямбда-зонда»), установленного перед каталитическим нейтрализатором используется для регулирования оптимального состава топливо воздушной смеси (смотрите параметр «Топливная система 1»). При нормальной работе системы управления, выходное напряжение датчика (в зависимости от типа конкретного датчика, установленного в автомобиле) непрерывно изменяется в пределах от 100-200 до 700-900 мВ для «циркониевых» датчиков или от 100-200 до 4500-5000 мВ для «титановых» датчиков. Если при работе прогретого двигателя напряжение датчика О2 до катализатора близко к какому-то постоянному значению, то является признаком неисправности и соответствующие коды неисправности должны быть зафиксированы контроллером управления двигателем.";
        public static string paramComment_OBDII_O2_Sens2                = "Выходное напряжение датчика кислорода (датчика «О2» или «лямбда-зонда») установленного после каталитического нейтрализатора. Используется контроллером управления двигателем для проверки исправности катализатора. В норме, выходное напряжение «циркониевых» датчиков О2 за катализатором должно находится в пределах 350 – 650 мВ и должно быть достаточно стабильно во всех режимах работы двигателя (не изменятся с такой же  амплитудой , как напряжение датчика О2 до катализатора). Если каталитический нейтрализатор неисправен (либо, отсутствует вообще), то выходное напряжение датчика О2 за катализатором практически повторяет изменение выходного напряжения датчика О2 до катализатора. При этом контроллер системы управления двигателем должен фиксировать соответствующие коды неисправностей. Следует учитывать, что большинство систем управления с датчиком О2 за катализатором (нормы токсичности EURO 3,4), спроектированы таким образом, что невозможна нормальная работа двигателя, при выходе каталитического преобразователя из строя (снижении его эффективности).";

        /// <summary>
        /// Group headings for the trip-computer items. Several item titles below reuse these same
        /// words.
        /// </summary>
        public static string groupInfoItem_Speed    = "Скорость";
        public static string groupInfoItem_Time     = "Время";
        public static string groupInfoItem_Distance = "Расстояние";
        public static string groupInfoItem_Fuel     = "Топливо";
        public static string groupInfoItem_Loses    = "Пробки, остановки";
        public static string groupInfoItem_Diag     = "Диагностика";
        public static string groupInfoItem_Other    = "Прочее";


        // имена параметров в настройках -------------------------------------
        public static string titleInfoItem_FC_ECUOnline = "Связь с ЭБУ";
        /// <summary>
        /// These are the titles as they appear in settings. Several are identical, for example
        /// FuelPerHour and FuelPerDist, TimeLeft and DistanceLeft, or the Lost entries. The field
        /// name, not the text, identifies the item, and LoadTexts can still translate each one
        /// separately.
        /// </summary>
        public static string titleInfoItem_FC_EngineSpeed = "Обороты двигателя";
        public static string titleInfoItem_FC_EngineIsRunning = "Двигатель заведен";
        public static string titleInfoItem_FC_Speed         = "Скорость";

        public static string titleInfoItem_TheTrip_StartTime    = "Начало поездки";
        public static string titleInfoItem_TheTrip_EndTime	    = "Завершение поездки";
        public static string titleInfoItem_TheTrip_CurrentTime  = "Текущее время";
        public static string titleInfoItem_TheTrip_TimeTotal    = "Общее время поездки";
        public static string titleInfoItem_TheTrip_TimeWent     = "Время в пути";
        public static string titleInfoItem_TheTrip_TimeLeft     = "Осталось проехать";

        public static string titleInfoItem_TheTrip_MaxSpeed     = "Макс. скорость";
        public static string titleInfoItem_TheTrip_AvgSpeed     = "Средняя скорость";

        public static string titleInfoItem_TheTrip_DistanceTotal= "Расстояние поездки";
        public static string titleInfoItem_TheTrip_DistanceWent = "Пройденый путь";
        public static string titleInfoItem_TheTrip_DistanceLeft = "Осталось проехать";
		
        public static string titleInfoItem_TheTrip_FuelPrice        = "Цена 1л топлива";
        public static string titleInfoItem_TheTrip_FuelPerHour      = "Мгновенный расход";
        public static string titleInfoItem_TheTrip_FuelPerDist      = "Мгновенный расход";
        public static string titleInfoItem_TheTrip_AvgFuelPerHour   = "Средний расход";
        public static string titleInfoItem_TheTrip_AvgFuelPerDist   = "Средний расход";
        public static string titleInfoItem_TheTrip_FuelConsumed     = "Расход топлива";
        public static string titleInfoItem_TheTrip_FuelRequiredTotal= "Прогноз. расход";
        public static string titleInfoItem_TheTrip_FuelRequiredLeft = "Еще нужно топлива";

        public static string titleInfoItem_TheTrip_MoneyConsumed        = "Расход топлива";
        public static string titleInfoItem_TheTrip_MoneyRequiredTotal   = "Прогноз. расход";	
		
        public static string titleInfoItem_TheTrip_LostSeconds          = "Пробки, остановки";
        public static string titleInfoItem_TheTrip_LostTimePercents     = "Пробки, остановки";

        public static string titleInfoItem_TheTrip_LostFuel             = "Пробки, остановки";
        public static string titleInfoItem_TheTrip_LostFuelPercents     = "Пробки, остановки";

        public static string titleInfoItem_TheTrip_LostMoney            = "Пробки, остановки";

        /// <summary>
        /// The 5 km/h speed appears only in the caption; no threshold value is stored alongside it.
        /// </summary>
        public static string titleInfoItem_TheTrip_LosingDistance	    = "Медленнее 5 км/ч";
		

        public static string titleInfoItem_Errors_ErrorDetected = "Есть неисправность";

        public static string titleInfoItem_Errors_ErrorDetTime	= "Время неисправности";

        /// <summary>
        /// U is the electrical symbol for voltage, and ° marks temperature. The short forms keep
        /// these titles compact.
        /// </summary>
        public static string titleInfoItem_Params_CoolantTemp       = "t° охл. жидкости";
        public static string titleInfoItem_Params_IntakeAirTemp     = "t° воздуха впуска";
        public static string titleInfoItem_Params_Voltage			= "U бортовое";
        public static string titleInfoItem_Params_O2LoopClosed		= "Контроль по O2";
        public static string titleInfoItem_Params_BarometricPres	= "Атмосферное давление";
        public static string titleInfoItem_Params_FuelLevel         = "Уровень топлива";

        public static string titleInfoItem_TripEvents_EventsCount	= "Зафиксировано событий";
        public static string titleInfoItem_TripEvents_LastEventTime	= "Время посл-го события";
        //--- единицы измерения --------------------------------
		public static string mUnit_Bar					= "БАР";
        /// <summary>
        /// Unit labels appended to displayed values. They are text only and do no conversion.
        /// </summary>
        public static string mUnit_CentDegreesPerMin    = "°C/мин";
        public static string mUnit_CentigradeDegree     = "°С";
        public static string mUnit_Degree				= "°";
		public static string mUnit_FuelPercents			= "% топл.";
        public static string mUnit_KilogramsPerHour		= "кг/ч";
        public static string mUnit_Kilometers			= "км";
        public static string mUnit_KilometersPerHour	= "км/ч";
        public static string mUnit_kPa					= "кПа";
        public static string mUnit_Litres				= "л";
        public static string mUnit_LitresPerHour		= "л/ч";
        public static string mUnit_LitresPer100Kilometers = "л/100км";
		public static string mUnit_miliVolts			= "мВ";
		/// <summary>
		/// This is a property rather than a field, so LoadTexts never sees it. Each read returns
		/// CurrentCulture's CurrencySymbol (the regional settings); for example, under a culture
		/// whose symbol is "€" the getter returns "€". The empty setter discards any assignment,
		/// so the symbol cannot be pinned to a fixed value.
		/// </summary>
		public static string mUnit_Money
		{
			get { return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol; }
			set { }
		}
        public static string mUnit_Percent				= "%";
        public static string mUnit_RPM					= "об/мин";
        /// <summary>
        /// These labels spell the hours, minutes and seconds layout with Cyrillic letters for
        /// display to the user.
        /// </summary>
        public static string mUnit_TimeHMS				= "чч:мм:cc";
        public static string mUnit_TimeHM				= "чч:мм";
        public static string mUnit_TimeMS				= "мм:сс";
		public static string mUnit_TimePercents			= "% время";

		public static string mUnit_Volts				= "В";
        //--- единицы измерения --------------------------------
        public static string titleTripProps_Home = "Домой";
        /// <summary>
        /// Default names for two trip presets.
        /// </summary>
        public static string titleTripProps_Office = "На работу";

        /// <summary>
        /// Event log texts. One Started text covers both a fresh start and a resumed trip.
        /// </summary>
        public static string tripEvent_Started = "Мониторинг поездки запущен (продолжен)";
        public static string tripEvent_Paused = "Мониторинг поездки остановлен";
        public static string tripEvent_Finished = "Пройденный путь превысил заданную длину поездки."; 



        //---группы параметров в отчетах----------------------

        public static string reportGroup_FuelConsumption    = "Расход топлива";
        /// <summary>
        /// Report section headings. reportGroup_Loses and groupInfoItem_Loses share the same text
        /// but are separate resource keys.
        /// </summary>
        public static string reportGroup_Speed              = "Скорость";
        public static string reportGroup_Loses              = "Пробки, остановки";
        public static string reportGroup_Other              = "Прочее";
        public static string reportGroup_EventsLog          = "Журнал событий";

        public static string reportItem_TripTimeTotal   = "Время в пути";
        public static string reportItem_DistanceWent    = "Пройденный путь";
        public static string reportItem_FuelPrice       = "Стоимость 1л";

        public static string reportItem_TotalMoney      = "Всего";
        public static string reportItem_LostTime        = "Время";
        public static string reportItem_LostFuel        = "Топливо";
        public static string reportItem_LostMoney        = "Деньги";

        public static string reportItem_NoECUConnectionTime = "Время отсутствия связи с ЭБУ";		
		
		
		// общие

        public static string word_yes = "да";
        /// <summary>
        /// Short words for yes, no, on and off, used as lowercase value texts.
        /// </summary>
        public static string word_no = "нет";
        public static string word_on = "вкл.";
        public static string word_off = "выкл.";
        public static string word_AverageFuelCons   = "Расход топлива в среднем";
        public static string word_AverageIn         = "В среднем";
        public static string word_AverageSpeed      = "Средняя скорость";

        public static string word_Cancel                = "Отмена";
        public static string word_CurrentOrLastTrip     = "Последняя (текущая) поедка";

        public static string word_Errors        = "Ошибки";
        public static string word_ErrorsReport  = "Коды неисправностей";
        public static string word_ErrorCode     = "Код ошибки";


        public static string word_From__time	= "С";
        public static string word_Graph			= "График";
        /// <summary>
        /// Paired fields hold the masculine and feminine forms of the same adjective, so a caller
        /// can pick the form that agrees with its noun.
        /// </summary>
        public static string word_Off_he		= "Выключен";
        public static string word_On_he         = "Включен";
        public static string word_Maximal__he   = "Максимальный";
        public static string word_Maximal__she  = "Максимальная";

        public static string word_now                   = "сейчас";
        public static string word_Params                = "Параметры";
        public static string word_ParamsReport          = "Значения параметров";
        public static string word_PartialReport         = "Промежуточные отчет";
        public static string word_Pause                 = "Пауза";
        public static string word_Report                = "Отчет";
        public static string word_Run                   = "Старт";
        public static string word_StartTemperature      = "Начальная температура";
        public static string word_State                 = "Статус";
        public static string word_SummaryReport         = "Сводный отчет поездки";

        public static string word_ToIncluding = "По";
        public static string word_Total = "Всего";
        public static string word_TripAverage__she = "Средняя за поездку";

        /// <summary>
        /// The same masculine and feminine pairing, here for "undefined".
        /// </summary>
        public static string word_undefined__he         = "не определен";
        public static string word_undefined__she        = "не определена";

        public static string word_Value                 = "Значение";
        public static string word_ValueOfParam          = "Значение параметра";
        public static string word_WarmupSpeed           = "Скорость прогрева";

        /// <summary>
        /// This label names the closed feedback-loop state described in
        /// paramComment_OBDII_FSSTATUS.
        /// </summary>
        public static string word_LoopClosed	= "Петля закрыта";
    }
}
#pragma warning restore 1591
