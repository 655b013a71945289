using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using NativeInterop;
using C1.Win.C1Editor;

namespace HtmlEditorLibrary
{
    /// <summary>
    /// Represents the main form of the application, which hosts a rich text editor.
    /// </summary>
    public sealed class Form1 : Form
    {
        // Required designer variable.
        private System.ComponentModel.IContainer m_components;

        // The rich text editor control.
        private C1Editor m_c1Editor1;

        /// <summary>
        /// Initializes a new instance of the <see cref="Form1"/> class.
        /// </summary>
        public Form1()
        {
            // The editor's Name and the form's Name and Text come from ResourceLoader, so the
            // first use of that type loads the embedded resource data here.
            InitializeComponent();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="Form1"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Other managed objects are released only on an explicit Dispose call, not when the
            // finalizer calls this with false.
            if (disposing)
            {
                // The container field can be null, so it is checked before disposing.
                if (m_components != null)
                {
                    m_components.Dispose();
                }
            }

            // The base call runs on both paths so the form's own resources are always released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_c1Editor1 = new C1.Win.C1Editor.C1Editor();
            ((System.ComponentModel.ISupportInitialize)(this.m_c1Editor1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_c1Editor1
            // 
            this.m_c1Editor1.Location = new System.Drawing.Point(73, 105);
            this.m_c1Editor1.Name = ResourceLoader.GetString(1157);
            this.m_c1Editor1.Size = new System.Drawing.Size(204, 200);
            this.m_c1Editor1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.m_c1Editor1);
            this.Name = ResourceLoader.GetString(1176);
            this.Text = ResourceLoader.GetString(1176);
            ((System.ComponentModel.ISupportInitialize)(this.m_c1Editor1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
