/*
 * A chat window in WPF. On load it builds an AIML bot from its settings, loads its AIML files and
 * creates a speech synthesizer. Pressing Enter sends the text box contents to the bot, adds both
 * sides of the exchange to the rich text box and speaks the reply. Speech events toggle the
 * progress bar, and the clear and save buttons act on the transcript. The bot, user and
 * synthesizer fields stay null until MetroWindow_Loaded has run, and the key handler relies on
 * them.
 */
using AIMLbot;
using AIMLbot.Utils;
using MahApps.Metro.Controls;
using System;
using System.IO;
using System.Speech.Synthesis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Media.Animation;

namespace Ana
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        protected Bot myBot;
        private User myUser;
        private Request lastRequest;
        private Result lastResult;
        private SpeechSynthesizer synthesizer;


        public MainWindow()
        {
            InitializeComponent();
        }



        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            myBot = new Bot();
            myBot.loadSettings();
            AIMLLoader loader = new AIMLLoader(myBot);
            // The key handler checks this flag and ignores Enter while it is false, so input is
            // blocked while the AIML files load.
            myBot.isAcceptingUserInput = false;
            loader.loadAIML(myBot.PathToAIML);
            myBot.isAcceptingUserInput = true;
            // The user is named after the machine, so every session on the same computer uses the
            // same user name.
            myUser = new User(Environment.MachineName, myBot);
            // The handler is attached after loading, so log messages written during loading never
            // reach the output box.
            myBot.WrittenToLog += new Bot.LogMessageDelegate(myBot_WrittenToLog);

            synthesizer = new SpeechSynthesizer();
            synthesizer.SetOutputToDefaultAudioDevice();
            // The synthesizer picks the closest installed voice that matches these hints.
            synthesizer.SelectVoiceByHints(VoiceGender.Female, VoiceAge.Teen);
            synthesizer.SpeakProgress += new EventHandler<SpeakProgressEventArgs>(synthesizer_SpeakProgress);
            synthesizer.SpeakCompleted += new EventHandler<SpeakCompletedEventArgs>(synthesizer_SpeakCompleted);


        }

        private void myBot_WrittenToLog()
        {
            richTextBoxOutput.AppendText(myBot.LastLogMessage+Environment.NewLine+Environment.NewLine);
        }

        /// <summary>
        /// Only Enter is handled. Empty text turns the box red and nothing is sent, and the red
        /// stays until a message is sent successfully. Text typed while the bot is not accepting
        /// input stays in the box.
        /// </summary>
        private async void txtInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (String.IsNullOrEmpty(this.txtInput.Text))
                {
                    this.txtInput.Background = Brushes.Red;
                }
                else
                {
                    if (this.myBot.isAcceptingUserInput)
                    {
                            this.txtInput.Background = Brushes.Transparent;
                            string input = this.txtInput.Text;
                            this.txtInput.Text = String.Empty;
                            this.richTextBoxOutput.AppendText("You: " + input + Environment.NewLine);

                            Request userRequest = new Request(input, myUser, myBot);
                            // The bot call runs on the UI thread despite the async signature,
                            // because the method awaits nothing, so the window does not respond
                            // until the reply is ready.
                            Result botResult = myBot.Chat(userRequest);

                            this.lastRequest = userRequest;
                            this.lastResult = botResult;
                            this.Foreground = SystemColors.WindowTextBrush;
                            this.richTextBoxOutput.AppendText("Ana: " + botResult.Output + Environment.NewLine + Environment.NewLine);
                            this.richTextBoxOutput.ScrollToEnd();

                            // SpeakAsync returns at once, and the SpeakProgress and SpeakCompleted
                            // handlers then show speech activity on the progress bar.
                            synthesizer.SpeakAsync(botResult.Output);
                        
                    }
                }

            }
        }

        /// <summary>
        /// This runs on every progress event and sets the same value each time, so the bar stays
        /// indeterminate for the whole utterance.
        /// </summary>
        private void synthesizer_SpeakProgress(object sender, SpeakProgressEventArgs e)
        {
            this.progbar.IsIndeterminate = true;
        }

        void synthesizer_SpeakCompleted(object sender, SpeakCompletedEventArgs e)
        {
            
            this.progbar.IsIndeterminate = false;
         
        }


        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // A null first block means the document is empty.
            if (this.richTextBoxOutput.Document.Blocks.FirstBlock != null)
            {
                this.richTextBoxOutput.Document.Blocks.Clear();
            }
            else
  MessageBox.Show("There is nothing to clear", "Ana", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // When the transcript is empty, nothing happens and no message is shown.
            if (this.richTextBoxOutput.Document.Blocks.FirstBlock != null)
            {

                try
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.FileName = "AnaChat";
                    saveDialog.DefaultExt = ".txt";
                    saveDialog.Filter = "Text documents (.txt)|*.txt";
                    bool? result = saveDialog.ShowDialog();

                    // Process save file dialog box results
                    if (result == true)
                    {
                        // Save document
                        string filename = saveDialog.FileName;
                        TextRange documentTR = new TextRange(this.richTextBoxOutput.Document.ContentStart,
this.richTextBoxOutput.Document.ContentEnd);
                        // FileMode.Create overwrites any existing file with the chosen name.
                        using (FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create))
                        {
                            // DataFormats.Text saves plain text, so any formatting is lost.
                            documentTR.Save(fs, System.Windows.DataFormats.Text);
                        }

                        MessageBox.Show("Saved", "Ana", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    }
                }
                catch (Exception ex)
                {
                    // Errors from the dialog or the file write are shown to the user instead of
                    // being thrown.
                    MessageBox.Show(ex.Message, "Ana", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

      
    }
}
