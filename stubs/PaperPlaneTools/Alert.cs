// Stand-in for PaperPlaneTools' native alert dialog: Show() prints it. With ReadFromConsole the answer is
// read from standard input ("y" presses the positive button, "n" the negative one); otherwise the host
// answers in code (Alert.Shown[i].Answer, or AutoAnswer).
using System;
using System.Collections.Generic;

namespace PaperPlaneTools
{
    public class AlertAndroidOptions { public bool Cancelable { get; set; } = true; }

    public class Alert
    {
        public readonly string Title, Message;
        public string PositiveLabel, NegativeLabel;
        Action positive, negative, dismiss;
        /// <summary>Every alert shown, in order (the host reads them and answers).</summary>
        public static readonly List<Alert> Shown = new List<Alert>();
        /// <summary>When set, Show() answers at once with it instead of reading standard input.</summary>
        public static bool? AutoAnswer;
        public static bool ReadFromConsole;

        public Alert(string title, string message) { Title = title; Message = message; }
        public Alert SetPositiveButton(string label, Action action) { PositiveLabel = label; positive = action; return this; }
        public Alert SetNegativeButton(string label, Action action) { NegativeLabel = label; negative = action; return this; }
        public Alert SetOnDismiss(Action action) { dismiss = action; return this; }
        public Alert AddOptions(AlertAndroidOptions options) => this;
        public void Show()
        {
            Shown.Add(this);
            Console.WriteLine($"[Alert] {Title}: {Message} [{PositiveLabel} = y / {NegativeLabel} = n]");
            if (AutoAnswer.HasValue) Answer(AutoAnswer.Value);
            else if (ReadFromConsole)
            {
                var line = Console.ReadLine();
                if (line != null) Answer(line.Trim().ToLower() == "y");
            }
        }
        /// <summary>Presses a button: true for the positive one, false for the negative one.</summary>
        public void Answer(bool positiveButton)
        {
            (positiveButton ? positive : negative)?.Invoke();
            dismiss?.Invoke();
        }
    }
}
