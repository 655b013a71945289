using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Editor;
using Xunit;

namespace Tests
{
    public class AppTests
    {
        [Fact]
        public void MainWindowOpensWithItsEditorHoldingADocument()
        {
            using (HtmlEditorLibrary.Form1 form = new HtmlEditorLibrary.Form1())
            {
                C1Editor editor = form.Controls.OfType<C1Editor>().Single();
                Assert.Equal("S1157", editor.Name);
                Assert.Equal("S1176", form.Text);
                Assert.NotNull(editor.Document.DocumentElement);
                Assert.Contains("<body", editor.Xml);
            }
        }
    }
}
