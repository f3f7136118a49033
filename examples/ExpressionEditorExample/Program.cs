/*
 * Opens a window holding one ExpressionEditorControl, set up with five fields of different types
 * and a starting condition in the own notation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExprParserDevExpress;

namespace ExpressionEditorExample
{
    // A window with one ExpressionEditorControl: "..." edits the condition in the filter dialog.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // internalName is the bracketed name the condition uses, e.g. [Count], and the dialog
            // shows userMame as the column caption.
            var editor = new ExpressionEditorControl {
                Location = new System.Drawing.Point(12, 12),
                Width = 460,
                myfields = new List<Field> {
                    new Field { internalName = "Name", userMame = "Name", type = typeof(string) },
                    new Field { internalName = "Count", userMame = "Count", type = typeof(int) },
                    new Field { internalName = "Price", userMame = "Price", type = typeof(double) },
                    new Field { internalName = "Created", userMame = "Created", type = typeof(DateTime) },
                    new Field { internalName = "Active", userMame = "Active", type = typeof(bool) },
                },
                condition = "[Name] = 'Sm'* AND [Count] > 5",
            };
            var form = new Form { Text = "Expression editor example", ClientSize = new System.Drawing.Size(484, 60) };
            form.Controls.Add(editor);
            // Runs the message loop until the window is closed.
            Application.Run(form);
        }
    }
}
