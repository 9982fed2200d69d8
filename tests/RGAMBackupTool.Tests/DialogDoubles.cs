/*
 * Lets tests answer the framework's dialogs without a window: each message, error, confirmation
 * and busy text is appended to its list, and the answers come from fields the test sets
 * beforehand. Both file dialogs, folder or file, go through one selection routine, so they answer
 * alike.
 */
using System.Collections.Generic;
using System.Windows;
using Qiagen.ApplicationFramework.Internationalization;
using Qiagen.ApplicationFramework.Presentation.Dialogs;
using Qiagen.ApplicationFramework.Presentation.Dialogs.Files;
using Qiagen.ApplicationFramework.Presentation.Dialogs.Progress;

namespace RGAMBackupTool.Tests
{
    /// <summary>
    /// The framework's dialogs as the user would answer them: what they were asked to show is kept,
    /// and the answers are set by the test.
    /// </summary>
    public class DialogDoubles : IBusyDialogViewModel, IErrorDialogViewModel, IInformationDialogViewModel,
        IConfirmationDialogViewModel, ISaveFileDialogViewModel, IOpenFileDialogViewModel
    {
        public readonly List<string> Errors = new List<string>();
        public readonly List<string> Informations = new List<string>();
        public readonly List<string> Confirmations = new List<string>();
        public readonly List<string> BusyTexts = new List<string>();
        public bool BusyShown;
        /// <summary>
        /// Every confirmation gets this answer; it is OK unless a test sets Cancel before running
        /// the command.
        /// </summary>
        public MessageBoxResult ConfirmationAnswer = MessageBoxResult.OK;
        public string PathToSelect;

        public string SelectedPath { get; private set; }

        public void Show(string text)
        {
            this.BusyTexts.Add(text);
            this.BusyShown = true;
        }

        public void Close()
        {
            // Close only clears the flag; BusyTexts keeps each text, so a test can still check
            // what was shown after the dialog closed.
            this.BusyShown = false;
        }

        public void ShowError(QiagenMessageBase message, string title)
        {
            this.Errors.Add(message.Text);
        }

        public void ShowInformation(QiagenMessageBase message, string title)
        {
            this.Informations.Add(message.Text);
        }

        public MessageBoxResult ShowConfirmation(QiagenMessageBase message, string title, ConfirmationDialogType dialogType)
        {
            this.Confirmations.Add(message.Text);
            return this.ConfirmationAnswer;
        }

        public MessageBoxResult ShowDialogToSelectDirectoryPath(string title, string initialDirectory)
        {
            return this.Select();
        }

        public MessageBoxResult ShowDialog(string title, string extension, string initialDirectory)
        {
            return this.Select();
        }

        /// <summary>
        /// A null PathToSelect stands for the user cancelling: SelectedPath becomes null and the
        /// result is Cancel; any other value is taken with OK.
        /// </summary>
        private MessageBoxResult Select()
        {
            this.SelectedPath = this.PathToSelect;
            return this.PathToSelect == null ? MessageBoxResult.Cancel : MessageBoxResult.OK;
        }
    }
}
