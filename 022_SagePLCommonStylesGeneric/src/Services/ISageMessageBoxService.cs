using System;
using System.Windows;

namespace Sage.PL.Common.Styles.Generic.Services
{
    /// <summary>
    /// Defines logic for displaing messages in the corporate style
    /// </summary>
    public interface ISageMessageBoxService
    {
        /// <summary>
        /// Shows message of type Information.
        /// 
        ///  Use it to inform the user that information is available.
        /// </summary>
        /// <param name="messageBoxText">Message text</param>
        /// <param name="args">argumenst formatting message text</param>
        /// <returns>Message box result</returns>
        MessageBoxResult ShowInformation(string messageBoxText, params object[] args);

        /// <summary>
        /// Shows message of type Warning.
        /// 
        ///  Use it to warn the user about a potentially harmful situation.
        /// </summary>
        /// <param name="messageBoxText">Message text</param>
        /// <param name="args">argumenst formatting message text</param>
        /// <returns>Message box result</returns>
        MessageBoxResult ShowWarning(string messageBoxText, params object[] args);

        /// <summary>
        /// Shows message of type Question.
        /// 
        ///  Use it to request that the user decide something.
        /// </summary>
        /// <param name="messageBoxText">Message text</param>
        /// <param name="defaultResult">Default result</param>
        /// <returns>Message box result</returns>
        MessageBoxResult ShowQuestion(string messageBoxText, MessageBoxResult defaultResult = MessageBoxResult.Yes);

        /// <summary>
        /// Shows message of type Question.
        /// 
        ///  Use it to request that the user decide something.
        /// </summary>
        /// <param name="messageBoxText">Message text</param>        
        /// <param name="defaultResult">Default result</param>
        /// <param name="args">argumenst formatting message text</param>
        /// <returns>Message box result</returns>
        MessageBoxResult ShowQuestion(MessageBoxResult defaultResult, string messageBoxText, params object[] args);


        /// <summary>
        /// Shows message of type Question Warning.
        /// 
        ///  Use it to request that the user decide something potentially harmful..
        /// </summary>
        /// <param name="messageBoxText">Message text</param>
        /// <param name="defaultResult">Default result</param>
        /// <returns>Message box result</returns>
        MessageBoxResult ShowQuestionWarning(string messageBoxText, MessageBoxResult defaultResult = MessageBoxResult.Yes);

        /// <summary>
        /// Shows message of type Question Warning.
        /// 
        ///  Use it to request that the user decide something potentially harmful..
        /// </summary>
        /// <param name="messageBoxText">Message text</param>
        /// <param name="defaultResult">Default result</param>
        /// <param name="args">argumenst formatting message text</param>
        /// <returns>Message box result</returns>
        MessageBoxResult ShowQuestionWarning(MessageBoxResult defaultResult, string messageBoxText, params object[] args);

        /// <summary>
        /// Shows message of type Error.
        /// 
        ///  Use it to inform the user about an error.
        /// </summary>
        /// <param name="messageBoxText">Message text</param>
        /// <param name="args">argumenst formatting message text</param>
        /// <returns>Message box result</returns>
        MessageBoxResult ShowError(string messageBoxText, params object[] args);

        /// <summary>
        /// Shows message of type Error that contains exception details.
        /// 
        ///  Use it to inform the user about an error.
        /// </summary>
        /// <param name="ex">exception to be displayed</param>        
        /// <returns>Message box result</returns>
        MessageBoxResult ShowException(Exception ex);
    }
}
