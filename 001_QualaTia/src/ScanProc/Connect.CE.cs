/*
 * Runs the connection handshake one step per StepOnce call. It waits through the first steps,
 * opens the adapter port, then opens and closes a scan session to learn whether the adapter was
 * identified, and asks the user whether to retry after each failure. ProcessCompleted is read and
 * written under ScanDataLocker. It becomes true both on success and when the user gives up, and
 * after that every step returns at once.
 */
using System.Windows.Forms;

namespace QualaTia.ScanProc
{
    // Процесс однократного запуска сканирования ЭБУ.
    public class Connect : ScanProcessor
    {
        // Признак - true, если процесс подготовки к сканированию успешно завершён
        // и следует начинать циклическое сканирование ЭБУ.
        public bool ProcessCompleted;

        #region ScanProcessor implementation
        public override void StepOnce()
        {
            lock (ScanDataLocker)
            {
                if (ProcessCompleted)
                    return;
            }

            // While CurrentStepNo is below 4, each step only sleeps 750 ms.
            if (CurrentStepNo < 4)
            { // Первые шаги - только ожидание
				System.Threading.Thread.Sleep(750);
                return;
            }

            // Открываем порт для общения с ЭБУ
            if (ECUDataGateway.thePort == null)
            {
                if (!ECUDataGateway.OpenPort())
                {
                    DialogResult res = MessageBox.Show( "Не удалось подключиться к адаптеру. Убедитесь что адаптер подключен, находится на доступном расстоянии и не занят другим устройством (программой).",
                                                        TxtLib.capConnecting,
                                                        MessageBoxButtons.RetryCancel,
                                                        MessageBoxIcon.Error,
                                                        MessageBoxDefaultButton.Button1);

                    // Retry leaves ProcessCompleted false, so the next step tries to open the port
                    // again; any other answer ends the process.
                    if (res != DialogResult.Retry)
                        lock (ScanDataLocker)
                            ProcessCompleted = true;
                }

                // Whether or not the port opened, the session is left for the next step.
                System.Threading.Thread.Sleep(200); // Возможность отобразить результат
                return;
            }

            // Порт открыт, открываем сессию опроса
            MyChain.OpenScanSession();

            if (ScanChain.adapterIdentAccepted)
            {
                MyChain.CloseScanSession();
                lock (ScanDataLocker)
                    this.ProcessCompleted = true;
                return;
            }

            // Адаптер не опознан
            DialogResult retry = MessageBox.Show( "Не удалось подключиться к адаптеру BT-ECU. Повторить попытку?",
                                                  TxtLib.capConnecting,
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Error,
                                                  MessageBoxDefaultButton.Button1);
            if (retry == DialogResult.Yes)
            {
                // Closing the port sends the next step back through the port-opening branch.
                ECUDataGateway.ClosePort();
                return;
            }

            lock (ScanDataLocker)
                this.ProcessCompleted = true;
        }
        #endregion
    }
}
