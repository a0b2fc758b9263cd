namespace WinRecorderStore.Modbus
{		
	/// <summary>
	/// Modbus ê¿â÷ÇÃÉÇÉWÉÖÅ[Éã
	/// </summary>
	public class TModbusCommand
	{
		/// <summary>
		/// ÉRÉìÉXÉgÉâÉNÉ^
		/// </summary>
		public TModbusCommand()
		{
		}

		/// <summary>
		/// ÉRÉìÉXÉgÉâÉNÉ^
		/// </summary>
		/// <param name="QUALARA_NET">éÊìæÇ∑ÇÈTreeObject</param>
		/// <param name="Command">ÉRÉ}ÉìÉh</param>
		public TModbusCommand(TTreeViewItem QUALARA_NET, EModbusCommand Command)
		{
			// Pairs the tree node the request is for with the request type; the parameterless
			// constructor leaves both unset.
			this.QUALARA_NET = QUALARA_NET;
			this.Command = Command;
		}

		/// <summary>
		/// éÊìæÇ∑ÇÈTreeObject
		/// </summary>
		public TTreeViewItem QUALARA_NET { get; set; }

		/// <summary>
		/// ÉRÉ}ÉìÉh
		/// </summary>
		public EModbusCommand Command { get; set; }
	}
}
