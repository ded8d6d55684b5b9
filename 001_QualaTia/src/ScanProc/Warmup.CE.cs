namespace QualaTia.ScanProc
{
    // Опрос ЭБУ, для определения состояния готовности.
    public abstract class Warmup : ScanProcessor
    {
        // Текущее отображаемое значение - результат расчётов на основе данных, полученных от ЭБУ.
        public int  CurrentTempVal;

        // Истина - если последний расчёт удался
        public bool LastTempCalcSuccessed = false;

        // Чтение данных от ЭБУ
        protected abstract bool ReadData();

        // Расчёт состояния на основе прочитанных данных.
        protected abstract int GetCurrentTempVal();

		#region ScanProcessor implementation
        override public void StepOnce()
        {
            bool readDataSuccessed = this.ReadData();

            lock( this.ScanDataLocker )
            {
                this.LastTempCalcSuccessed = readDataSuccessed;

                if( this.LastTempCalcSuccessed )
                    this.CurrentTempVal = GetCurrentTempVal();
            }
        }
		#endregion 
	}
}
