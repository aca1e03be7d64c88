/*
 * Wraps a result of type T with a success flag, a UTC creation time and messages; it starts as
 * successful, and Error switches it to failed.
 */
namespace LicenseServerModels.ViewModels
{
    using System;

    public class ResponseMessage<T>
    {
        public ResponseMessage()
        {
            Success = true;
            CreationDate = DateTime.UtcNow;
        }

        public T Data { get; set; }
        public bool Success { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Only the first inner exception is appended, after a space. For example, "Timeout" with
        /// an inner "Closed" gives "Timeout Closed". A null ex leaves ErrorMessage unchanged, but
        /// Message is always overwritten.
        /// </summary>
        public void Error(Exception ex, string message = null)
        {
            Success = false;
            if (ex != null)
            {
                ErrorMessage = ex.Message;

                if (ex.InnerException != null)
                {
                    ErrorMessage += $" {ex.InnerException.Message}";
                }
            }

            Message = message;
        }
    }
}
