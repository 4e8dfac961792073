namespace QuataVik.SME.Common.Models.DPR
{
    /// <summary>
    /// Basic description of a DPR: system type, name and caption.
    /// </summary>
    public class DPRInfo
    {
        /// <summary>
        /// Системный тип
        /// </summary>
        public short SysType { get; set; }
		/// <summary>
		/// Имя
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Заголовок
		/// </summary>
		public string Caption { get; set; }   
    }


    /// <summary>
    /// Adds whether cancel is supported and how many phases there are.
    /// </summary>
    public class DPRInfoExtended : DPRInfo
    {
        /// <summary>
        /// In DPR Helper IsCancel support
        /// </summary>
        public bool IsCancellationSupported { get; set; }
        /// <summary>
        /// In DPR Helper Count
        /// </summary>
        public short PhasesCount { get; set; }
    }
}
