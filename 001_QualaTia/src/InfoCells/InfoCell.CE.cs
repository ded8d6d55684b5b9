using System;
using System.Windows.Forms;

using GarroTo.Controls;

namespace QualaTia.InfoCells
{
	// Связка - InfoItem + Brick + Panel для кнопок редактирования значения.
	// Предполагается, что в ходе работы с Brick мы будем ещё запихивать всякие кнопочки
	// Основное предназначение - обновлять Brick при любом изменении значения в InfoItem.
	public class InfoCell
	{
		#region Automatic alarm forcing
		public Sensor WantShowAlarm = new Sensor(false);

		public void UpdateAlarmSensor()
		{
			WantShowAlarm.Value = this.Info.Alarmed;
		}
		#endregion

		public InfoItem	    Info;
		public InfoBrick    Brick;
		
		#region Cell [Re]builders
		public InfoCell(InfoItem ii, InfoBrick ib)
		{
			if(ii==null)
				throw new System.ArgumentException();

			this.Info  = ii;
			this.Brick = ib;
		}

		public InfoCell(InfoProvider p, string iiId, InfoBrick ib)
			: this( p.InfoProviderAllItems.GetByID(iiId), ib )
		{ }

		public InfoCell(InfoProvider p, string iiId)
			: this(p, iiId, null)
		{ }

		public void UpdateBrick() // отображает this.Info в this.Brick
		{
			this.Brick.SuspendLayout();

			if (this.Info!=null)
			{
				this.Brick.Value    = (string)this.Info;
				this.Brick.Title    = this.Info.Title;
				this.Brick.MesureUnit = this.Info.MesureUnit;
				this.Brick.Alarmed  = this.Info.Alarmed;
			}
			else
			{
				this.Brick.Title    = "Нет данных";
				this.Brick.Value    = "(?)";
			}

			this.Brick.ResumeLayout();
		}
		#endregion


	}



}
