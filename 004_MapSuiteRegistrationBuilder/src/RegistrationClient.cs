/*
 * Runs a two-way license exchange from a dialog. The request button takes a string from Generator,
 * Base64-encodes its UTF-8 bytes and writes it as one line to a file the user picks. The import
 * button reads the first line of a chosen license file, decodes it back to UTF-8 text and hands it
 * to Importor. The constructor decides whether a Yes/No prompt appears when the form is first
 * shown; answering No closes the form.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MapSuiteRegistrationBuilder
{
    internal partial class RegistrationClient : Form
    {
        /// <summary>
        /// Preselected path in the save dialog, which the user can change before confirming.
        /// </summary>
        private const string defaultRequestFileName = @"C:\MapSuiteRegistration.Request";
        /// <summary>
        /// Set once in the constructor and true only when a product name was supplied.
        /// </summary>
        private bool isShowMessage;

        private string message =
            "Thanks for installing {0}! Please note that the installer was unable to reach DalreNia’s activation server and thus this computer will display an “Unlicensed” watermark when debugging a Map Suite enabled application. To properly activate this computer and remove the “Unlicensed” watermark please follow these steps:\r\n\r\n1.Run the Map Suite Registration Builder to create a Request file. This tool can be found here: \r\nC:\\Program Files\\DalreNia\\Product Name\\Miscellaneous\\Map Suite Registration Builder\r\n\r\n2.E-mail DalreNia Support at support@vendor.example. Be sure to include your company name, attach the Request file, and mention that you are requesting a “Development Activation for {1}”.\r\n\r\n3.DalreNia Support will e-mail you a License file that you will need to import using the Map Suite Registration Builder. Be sure you run the Registration Builder tool as an Administrator.\r\n\r\nDo you want run Map Suite Registration Builder now?";

        public RegistrationClient(string productName)
        {
            InitializeComponent();
            // A null or empty name turns off the startup prompt, though the template is still
            // formatted below.
            isShowMessage = !string.IsNullOrEmpty(productName);
            // Both placeholders get the same value, so for productName "X" each {0} and {1}
            // becomes "X". This replaces the template, so it must run only once per instance.
            message = string.Format(message, productName, productName);
        }

        private void RegistrationClient_Load(object sender, EventArgs e)
        {
            btnGenerateKey.Focus();
        }

        private void btnGenerateKey_Click(object sender, EventArgs e)
        {
            Generator generator = new Generator();
            string requestValue = generator.GetRequestValue();
            // GetBase64Decoding on the import side reverses this step.
            requestValue = GetBase64Encoding(requestValue);
            SaveToFile(requestValue);
        }

        private static string GetBase64Encoding(string plainText)
        {
            // For example, "ab" becomes bytes 0x61 0x62 and then "YWI=".
            byte[] plainTextAsBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextAsBytes);
        }

        private static string GetBase64Decoding(string value)
        {
            byte[] actualBytes = Convert.FromBase64String(value);
            return Encoding.UTF8.GetString(actualBytes);
        }

        private void btnImportInfomation_Click(object sender, EventArgs e)
        {
            string licenseValue = GetLicenseValue();
            if (string.IsNullOrEmpty(licenseValue))
                return;

            Importor importor = new Importor();
            // Decoding runs only after the empty check, so a cancelled dialog never reaches
            // Convert.FromBase64String.
            licenseValue = GetBase64Decoding(licenseValue);
            importor.ImportInformation(licenseValue);
        }

        private static string GetLicenseValue()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Map Suite License File(*.License)|*.License";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                // The caller treats this empty string as nothing to import.
                return "";
            }
            string fileContent;
            using (StreamReader streamReader = new StreamReader(openFileDialog.FileName))
            {
                // Only the first line is read, which matches the single WriteLine used when
                // saving. ReadLine returns null for an empty file, and the caller's IsNullOrEmpty
                // check catches that too.
                fileContent = streamReader.ReadLine();
            }
            return fileContent;
        }

        private static void SaveToFile(string encodedInformation)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Map Suite Request File(*.Request)|*.Request";
            saveFileDialog.FileName = defaultRequestFileName;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = saveFileDialog.FileName;
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                using (StreamWriter outfile = new StreamWriter(filename, false))
                {
                    outfile.WriteLine(encodedInformation);
                }
                // This confirmation appears only after a save; cancelling the dialog writes
                // nothing and shows nothing.
                MessageBox.Show("Now please send the request to DalreNia for Activation", "",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }

        private void RegistrationClient_Shown(object sender, EventArgs e)
        {
            // Runs on Shown rather than Load, so the prompt appears after the form is displayed.
            if (isShowMessage)
                if (MessageBox.Show(message, "Inactive", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.No)
                {
                    Close();
                }
        }
    }
}
