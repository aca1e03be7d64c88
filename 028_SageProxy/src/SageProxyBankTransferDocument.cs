using System;

namespace SageProxy
{
    /// <summary>
    /// Bank transfer document which is stored in Sage system.
    /// </summary>
    public class SageProxyBankTransferDocument
    {
        /// <summary>
        /// Date of transfer.
        /// </summary>
        public DateTime? AccountingDate { get; set; }

        /// <summary>
        /// Additional info.
        /// </summary>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Amount of transfer.
        /// </summary>
        public decimal Amount { get; set; }
    }
}
