/*
 * Joins the contents of the files in the folder typed into tb_Path into one file, totalText.txt,
 * in that same folder, then shows how many entries were written. Each file that is not empty
 * becomes one entry, written in directory order, either as it is or flattened onto a single
 * tab-separated line.
 */
using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;

namespace TextCombine
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        void Button_Click(object sender,RoutedEventArgs e)
        {
            int count = 0;
            string directoryPath = tb_Path.Text;
            bool onFileLine = cb_OnFileLine.IsChecked ?? false;
            DirectoryInfo directory = Directory.Exists(directoryPath) ? new DirectoryInfo(directoryPath) : null;
            if (directory != null) 
            {
                List<string> allText = new List<string>();
                foreach (FileInfo file in directory.GetFiles()) 
                {
                    // The output of an earlier run is not read back in.
                    if (string.Equals(file.Name, "totalText.txt", StringComparison.OrdinalIgnoreCase)) { continue; }
                    string FileLine = "";
                    // With no '#' the whole name is kept, extension included: "a#1.txt" gives "a",
                    // while "b.txt" gives "b.txt".
                    if (onFileLine) { FileLine = file.Name.Split('#')[0]; }
                    using (StreamReader reader = new StreamReader(file.FullName)) 
                    {
                        string text = reader.ReadToEnd();
                        if (!string.IsNullOrEmpty(text)) 
                        {
                            // Only one trailing CRLF is cut, so WriteLine does not leave an empty
                            // line; a lone trailing "\n" stays.
                            if (text.EndsWith("\r\n")) { text = text.Substring(0, text.Length - 2); }
                            // In file "a#1.txt", the text "x\r\ny" becomes "a\tx\ty".
                            if (onFileLine) { text = FileLine + "\t" + text.Replace("\r", "").Replace("\n", "\t"); }
                            allText.Add(text);
                        } 
                    }
                }
                string fileName = "totalText.txt";
                FileInfo writeFile = new FileInfo(directory.FullName.EndsWith("\\") || directory.FullName.EndsWith("/") ? directory.FullName + fileName : directory.FullName + '/' + fileName);
                // An existing totalText.txt is overwritten.
                using (StreamWriter writer = new StreamWriter(writeFile.FullName)) 
                {
                    foreach (string line in allText) 
                    {
                        writer.WriteLine(line);
                        // This counts files, not output lines, since an entry that is not
                        // flattened can span several lines.
                        count++;
                    }
                    writer.Flush();
                }
            }
            // A folder that does not exist, or a path that is empty or not valid, also reaches this
            // message, with a count of 0.
            MessageBox.Show($"处理完毕，共 {count} 文章");
        }
    }
}
