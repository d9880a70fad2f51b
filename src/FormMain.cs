/*
 * Installs a fixed set of AT32 support files, embedded in the executable as manifest resources,
 * under a destination root chosen in one dialog. The constructor prefills the root from the
 * registry. The Start handler then runs four writers in order: debugger, devices, flash loader and
 * linker. Each writer builds an arm\config\<kind>\SelriRix folder and writes its files through
 * CopyFileToFolder. Every written file is followed by one CountPersent call, and the progress
 * maximum of 594 is the total of those calls, so the two must change together. The devices writer
 * also archives or replaces earlier device folders before writing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AT32MCU_AddOn_ToIAR
{
    /// <summary>
    /// Keeps all run state in its controls: textBox1 is the only input, and each writer reads it
    /// directly when it runs instead of receiving it as a parameter.
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the null check in Dispose
        /// skips it.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private GroupBox groupBox2;
        private Button button_Browse;
        /// <summary>
        /// Destination root. Each CopyFile_ writer reads its Text when the writer starts and
        /// appends a path such as \arm\config\devices. The text should therefore name the folder
        /// above arm; choosing the arm folder itself would produce arm\arm\config.
        /// </summary>
        private TextBox textBox1;
        private Label label5;
        /// <summary>
        /// Its Text doubles as the run state. It reads "Start" before a run or after a failed one,
        /// and "Finish" after a run without an exception. button_Start_Click checks it on every
        /// click.
        /// </summary>
        private Button button_Start;
        private Button button_Cancel;
        /// <summary>
        /// Counts written files. button_Start_Click sets Maximum to 594, and CountPersent raises
        /// Value by one per file.
        /// </summary>
        private ProgressBar progressBar1;
        /// <summary>
        /// Shows progress as a whole percent, rewritten by CountPersent after every file.
        /// </summary>
        private Label label_persent;
        /// <summary>
        /// Empty during a run. When the run ends it holds either the green success message or the
        /// red failure message.
        /// </summary>
        private Label label_finish;

        public FormMain()
        {
            // Must run first because it creates textBox1, which is null until then. Swapping these
            // two lines would throw a NullReferenceException.
            this.InitializeComponent();
            // An empty result leaves the box empty, and Start then refuses to run until a folder
            // is browsed or typed.
            this.textBox1.Text = this.ReadRegistryForIarPath();
        }

        /// <summary>
        /// Returns the first InstallPath, among the subkeys of the Locations key under
        /// HKEY_LOCAL_MACHINE, that names an existing folder. Subkeys are tried in the order
        /// GetSubKeyNames returns them. If no subkey qualifies, or if anything throws while
        /// reading, the result is an empty string, so callers see a single "not found" value.
        /// </summary>
        private string ReadRegistryForIarPath()
        {
            // Holds the most recent InstallPath read. It is returned only after Directory.Exists
            // accepts it.
            string installPath = string.Empty;
            Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
            try
            {
                string locationsKeyName = "software\\IAR Systems\\Embedded Workbench\\5.0\\Locations";
                // OpenSubKey returns null when the key is absent, so the chained GetSubKeyNames
                // then throws and the catch below returns an empty string. A Locations key with no
                // subkeys skips the loop and ends at the return after it.
                foreach (string subKeyName in localMachine.OpenSubKey(locationsKeyName).GetSubKeyNames())
                {
                    // A subkey without an InstallPath value gives an empty path, and the search goes
                    // on with the next subkey.
                    installPath = Convert.ToString(localMachine.OpenSubKey(locationsKeyName + "\\" + subKeyName).GetValue("InstallPath"));
                    localMachine.Close();
                    // Paths that name folders no longer on disk are passed over, so the method
                    // returns either an existing folder or an empty string.
                    if (Directory.Exists(installPath))
                        return installPath;
                }
                return string.Empty;
            }
            catch
            {
                // Any failure while reading the registry, such as a missing key or denied access,
                // gives the same empty result as finding nothing.
                return string.Empty;
            }
        }

        /// <summary>
        /// Replaces the destination only when the dialog returns OK. Cancelling leaves the current
        /// text unchanged, including a path taken from the registry.
        /// </summary>
        private void button_Browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;
            this.textBox1.Text = folderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// Closes the form. Files already written by an earlier Start stay on disk.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Either closes the form, when the button already reads "Finish", or runs the whole
        /// install synchronously inside this handler. A failed run leaves the text as "Start", so
        /// another click retries with the bar reset.
        /// </summary>
        private void button_Start_Click(object sender, EventArgs e)
        {
            // The button text is the only record that a run succeeded. A click after success lands
            // here and closes the form.
            if (this.button_Start.Text == "Finish")
            {
                this.Close();
            }
            else
            {
                // Only null or empty text is refused. A folder that does not yet exist passes,
                // because each writer creates the whole path. For example, "D:\X" becomes
                // D:\X\arm\config\debugger\SelriRix and its sibling folders.
                if (string.IsNullOrEmpty(this.textBox1.Text))
                {
                    MessageBox.Show("The folder path can't be empty", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Clears any failure message left by an earlier attempt before the new run
                    // starts.
                    label_finish.Text = "";
                    // 594 is the total number of CountPersent calls: 43 debugger files, 216 device
                    // files, 309 flash loader files and 26 linker files. If a file is added
                    // without raising this number, the extra Value++ exceeds Maximum. ProgressBar
                    // rejects that with ArgumentOutOfRangeException, and the run reports failure.
                    // If a file is removed, the bar ends short of 100%.
                    progressBar1.Maximum = 594;
                    // Resetting Value lets a retry start counting from zero. Without it, a retry
                    // after failing at step k would start at k and overrun Maximum before
                    // finishing.
                    progressBar1.Value = 0;
                    progressBar1.Step = 1;
                    // The four writers run in this order and share textBox1 and the progress bar.
                    // An exception in any one of them stops the rest. Files written before the
                    // exception stay in place, because nothing is rolled back.
                    try
                    {
                        this.CopyFile_debugger();
                        this.CopyFile_devices();
                        this.CopyFile_flashloader();
                        this.CopyFile_linker();
                        // Reached only when all 594 files were written without an exception.
                        label_finish.Text = "IAR Setup has performed all requested operations successfully";
                        label_finish.ForeColor = Color.Green;
                        // Changing the text arms the close path at the top of this handler for the
                        // next click.
                        this.button_Start.Text = "Finish";
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                        // The message does not say which file or step failed. The bar and the
                        // percent label stay where the failing step left them.
                        label_finish.Text = "IAR Setup has failed";
                        label_finish.ForeColor = Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Advances the bar by one and shows the truncated whole percent of Value over Maximum.
        /// With Maximum 594: Value 1 gives 0.17 and shows 0%, Value 6 gives 1.01 and shows 1%,
        /// Value 297 shows 50%, and Value 594 shows 100%. It may be called at most Maximum times
        /// per run, since Value cannot exceed Maximum.
        /// </summary>
        private void CountPersent()
        {
            progressBar1.Value++;

            // Multiplying by 1.0 forces floating-point division; integer division of Value by
            // Maximum would give 0 for every value below Maximum. The cast to int truncates rather
            // than rounds, so 593 of 594 (99.83) shows 99%.
            int percent = (int)((progressBar1.Value * 1.0 / progressBar1.Maximum) * 100);
            label_persent.Text = percent.ToString() + "%";
        }

        /// <summary>
        /// Writes debugger files into arm\config\debugger\SelriRix under the chosen folder. That is
        /// 43 files and 43 progress steps.
        /// </summary>
        private void CopyFile_debugger()
        {
            // The parent folder is ensured first, then the SelriRix folder inside it. Existing
            // files are never removed here: files with the names below are overwritten and any
            // other files remain.
            string dir1 = this.textBox1.Text + "\\arm\\config\\debugger";
            if (!Directory.Exists(dir1))
            {
                Directory.CreateDirectory(dir1);
            }

            dir1 += "\\SelriRix";
            if (!Directory.Exists(dir1))
                Directory.CreateDirectory(dir1);

            // This file and the 42 calls after it each add one progress step, 43 in all, matching
            // the debugger share of the 594.
            this.CopyFileToFolder(dir1, "AT32.ProbeScript");
            this.CountPersent();

            // AT32F403A group: three .ddf files plus one .dmac and one .svd, 5 steps.
            this.CopyFileToFolder(dir1, "AT32F403AxC_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403AxE_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403AxG_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403Axx.dmac");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403Axx_v2.svd");
            this.CountPersent();

            // AT32F403 group: four .ddf files plus one .dmac and one .svd, 6 steps, the largest
            // group in this writer.
            this.CopyFileToFolder(dir1, "AT32F403xB_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403xC_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403xE_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403xG_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403xx.dmac");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403xx_v2.svd");
            this.CountPersent();

            // AT32F407 group: three .ddf files plus one .dmac and one .svd, 5 steps.
            this.CopyFileToFolder(dir1, "AT32F407xC_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F407xE_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F407xG_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F407xx.dmac");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F407xx_v2.svd");
            this.CountPersent();

            // AT32F413 group: 5 steps, in the same three .ddf, .dmac, .svd pattern.
            this.CopyFileToFolder(dir1, "AT32F413x8_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F413xB_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F413xC_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F413xx.dmac");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F413xx_v2.svd");
            this.CountPersent();

            // AT32F415 group: 5 steps, in the same pattern.
            this.CopyFileToFolder(dir1, "AT32F415x8_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F415xB_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F415xC_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F415xx.dmac");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F415xx_v2.svd");
            this.CountPersent();

            // AT32F421 group: 5 steps, in the same pattern.
            this.CopyFileToFolder(dir1, "AT32F421x4_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F421x6_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F421x8_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F421xx.dmac");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F421xx_v2.svd");
            this.CountPersent();

            // AT32F435 group: 5 steps, in the same pattern.
            this.CopyFileToFolder(dir1, "AT32F435xC_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F435xG_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F435xM_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F435xx.dmac");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F435xx_v2.svd");
            this.CountPersent();

            // AT32F437 group: 5 steps, in the same pattern.
            this.CopyFileToFolder(dir1, "AT32F437xC_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F437xG_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F437xM_v2.ddf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F437xx.dmac");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F437xx_v2.svd");
            this.CountPersent();

            // The AT32FEBKx8 entry writes only a .ddf file. It is the 43rd and last debugger step.
            this.CopyFileToFolder(dir1, "AT32FEBKx8_v2.ddf");
            this.CountPersent();
        }

        /// <summary>
        /// Moves every subfolder of dstDirPos except AT32F4xx_V1 into dstDirPos\AT32F4xx_V1,
        /// replacing any folder of the same name already there. Files lying directly in dstDirPos
        /// stay where they are. For example, with AT32F403, AT32F421 and AT32F4xx_V1\AT32F403
        /// present, the archived AT32F403 is deleted and then both folders are moved in. It adds no
        /// progress steps.
        /// </summary>
        private void CopyFile_OldV1_devices(string dstDirPos)
        {
            // Counts the folders to archive during the first pass. Zero means there is nothing to
            // move, and the method then returns without creating AT32F4xx_V1.
            int folderCounter = 0;

            DirectoryInfo dir1_info = new DirectoryInfo(dstDirPos);
            foreach (DirectoryInfo info in dir1_info.GetDirectories())
            {
                // Skipping the archive folder keeps it from being moved into itself.
                if (info.Name != "AT32F4xx_V1")
                {
                    folderCounter++;
                    // A same-named folder already in the archive must go first, because
                    // Directory.Move throws an IOException when the destination exists. The older
                    // archived copy is lost.
                    string destinationDirName1 = dstDirPos + "\\AT32F4xx_V1\\" + info.Name;
                    if (Directory.Exists(destinationDirName1))
                        Directory.Delete(destinationDirName1, true);
                }
            }

            if (folderCounter == 0)
                return;

            string dir1 = dstDirPos + "\\AT32F4xx_V1";
            if (!Directory.Exists(dir1))
            {
                Directory.CreateDirectory(dir1);
            }

            // A second listing is taken after the deletions. Those deletions touched only folders
            // inside AT32F4xx_V1, so this listing holds the same top-level folders the first pass
            // counted.
            DirectoryInfo dir_info = new DirectoryInfo(dstDirPos);
            foreach (DirectoryInfo info in dir_info.GetDirectories())
            {
                if (info.Name != "AT32F4xx_V1")
                {
                    string destinationDirName1 = dir1 + "\\" + info.Name;
                    // Moves each folder with all its contents. Afterwards the family folder no
                    // longer exists in SelriRix, and CopyFile_devices creates it again.
                    Directory.Move(info.FullName, destinationDirName1);
                }
            }
        }

        /// <summary>
        /// Writes device files into arm\config\devices\SelriRix, one .i79 and one .menu per part.
        /// That is 216 files. Earlier contents are archived or replaced as described below.
        /// </summary>
        private void CopyFile_devices()
        {
            // Unlike the debugger and flash loader writers, this writer never merges into existing
            // family folders. Each family folder is deleted and recreated, so only the files
            // listed here remain in it.
            string dir1 = this.textBox1.Text + "\\arm\\config\\devices";
            if (!Directory.Exists(dir1))
            {
                Directory.CreateDirectory(dir1);       
            }
           
            dir1 += "\\SelriRix";

            if (!Directory.Exists(dir1))
                Directory.CreateDirectory(dir1);
            else
            {
                // The V2 check runs only when the SelriRix devices folder already existed. Each
                // family subfolder is scanned for a file name containing "v2", case-insensitively.
                // One match anywhere marks the folder as already in the new layout and stops the
                // scan.
                bool isNotDelete = false;

                // Only files directly inside each subfolder are examined. Files lying loose in
                // SelriRix, and files deeper down such as under AT32F4xx_V1\AT32F403, are not.
                // After an earlier run, AT32F403 holds AT32F403CBT6_v2.i79, which matches, so
                // nothing is archived.
                DirectoryInfo dirInfo = new DirectoryInfo(dir1);
                foreach (DirectoryInfo info in dirInfo.GetDirectories())
                {
                    DirectoryInfo dirInfo_1 = new DirectoryInfo(info.FullName);
                    foreach (FileInfo fileInfo in dirInfo_1.GetFiles())
                    {
                        // ToLower lets "V2" and "v2" both match, and the match may sit anywhere in
                        // the name. For example, "AT32F403CBT6_v2.menu" matches, while
                        // "AT32F403CBT6.i79" does not.
                        if (fileInfo.Name.ToLower().Contains("v2"))
                        {
                            isNotDelete = true;
                            break;
                        }
                    }
                    if (isNotDelete)
                        break;
                }

                // Archiving happens when no file matched, including when there are no subfolders
                // at all. In that last case CopyFile_OldV1_devices finds nothing to move and
                // returns without changing anything.
                if (!isNotDelete)
                    this.CopyFile_OldV1_devices(dir1);
            }

            // From here each family folder is emptied by deleting and recreating it, whether or
            // not archiving ran; after archiving the folder is simply created. AT32F403 gets 16
            // parts, each written as an .i79 and a .menu file, for 32 steps.
            string dir1_1 = dir1 + "\\AT32F403";
            
            if (!Directory.Exists(dir1_1))
                Directory.CreateDirectory(dir1_1);
            else
            {
                Directory.Delete(dir1_1, true);
                Directory.CreateDirectory(dir1_1);
            }

            this.CopyFileToFolder(dir1_1, "AT32F403CBT6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CBT6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CCT6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CCT6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CCU6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CCU6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CET6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CET6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CEU6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CEU6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CGT6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CGT6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CGU6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403CGU6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403RCT6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403RCT6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403RET6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403RET6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403RGT6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403RGT6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403VCT6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403VCT6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403VET6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403VET6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403VGT6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403VGT6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403ZCT6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403ZCT6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403ZET6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403ZET6_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403ZGT6_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1, "AT32F403ZGT6_v2.menu");
            this.CountPersent();

            // AT32F413 gets 11 parts and 22 steps. The AT32FEBKC8T7 files are written into this
            // folder as well.
            string dir1_2 = dir1 + "\\AT32F413";
        
            if (!Directory.Exists(dir1_2))
                Directory.CreateDirectory(dir1_2);
            else
            {
                Directory.Delete(dir1_2, true);
                Directory.CreateDirectory(dir1_2);
            }

            this.CopyFileToFolder(dir1_2, "AT32F413C8T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413C8T7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413CBT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413CBT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413CBU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413CBU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413CCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413CCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413CCU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413CCU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413KBU7-4_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413KBU7-4_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413KCU7-4_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413KCU7-4_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413RBT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413RBT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413RCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413RCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413TBU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32F413TBU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32FEBKC8T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2, "AT32FEBKC8T7_v2.menu");
            this.CountPersent();

            // AT32F415 gets 14 parts and 28 steps, including three parts with a -4 suffix and
            // three with a -7 suffix.
            string dir1_3 = dir1 + "\\AT32F415";
         
            if (!Directory.Exists(dir1_3))
                Directory.CreateDirectory(dir1_3);
            else
            {
                Directory.Delete(dir1_3, true);
                Directory.CreateDirectory(dir1_3);
            }

            this.CopyFileToFolder(dir1_3, "AT32F415C8T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415C8T7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415CBT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415CBT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415CBU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415CBU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415CCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415CCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415CCU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415CCU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415K8U7-4_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415K8U7-4_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415KBU7-4_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415KBU7-4_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415KCU7-4_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415KCU7-4_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415R8T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415R8T7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415R8T7-7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415R8T7-7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415RBT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415RBT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415RBT7-7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415RBT7-7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415RCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415RCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415RCT7-7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3, "AT32F415RCT7-7_v2.menu");
            this.CountPersent();

            // AT32F403A gets 12 parts and 24 steps.
            string dir1_4 = dir1 + "\\AT32F403A";
            
            if (!Directory.Exists(dir1_4))
                Directory.CreateDirectory(dir1_4);
            else
            {
                Directory.Delete(dir1_4, true);
                Directory.CreateDirectory(dir1_4);
            }

            this.CopyFileToFolder(dir1_4, "AT32F403ACCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACCU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACCU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACET7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACET7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACEU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACEU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACGU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ACGU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ARCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ARCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ARET7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ARET7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ARGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403ARGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403AVCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403AVCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403AVET7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403AVET7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403AVGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4, "AT32F403AVGT7_v2.menu");
            this.CountPersent();

            // AT32F407 gets 8 parts and 16 steps. Its two AT32F407AV parts come first here, while
            // the flash loader writer lists them last.
            string dir1_5 = dir1 + "\\AT32F407";
        
            if (!Directory.Exists(dir1_5))
                Directory.CreateDirectory(dir1_5);
            else
            {
                Directory.Delete(dir1_5, true);
                Directory.CreateDirectory(dir1_5);
            }

            this.CopyFileToFolder(dir1_5, "AT32F407AVCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407AVCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407AVGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407AVGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407RCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407RCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407RET7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407RET7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407RGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407RGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407VCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407VCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407VET7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407VET7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407VGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5, "AT32F407VGT7_v2.menu");
            this.CountPersent();
            
            // AT32F421 is the largest family in this writer: 23 parts and 46 steps.
            string dir1_6 = dir1 + "\\AT32F421";
           
            if (!Directory.Exists(dir1_6))
                Directory.CreateDirectory(dir1_6);
            else
            {
                Directory.Delete(dir1_6, true);
                Directory.CreateDirectory(dir1_6);
            }

            this.CopyFileToFolder(dir1_6, "AT32F421C4T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421C4T7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421C6T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421C6T7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421C8T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421C8T7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F4P7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F4P7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F4U7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F4U7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F6P7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F6P7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F6U7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F6U7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F8P7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F8P7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F8U7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421F8U7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421G4U7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421G4U7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421G6U7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421G6U7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421G8U7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421G8U7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K4T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K4T7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K4U7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K4U7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K4U7-4_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K4U7-4_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K6T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K6T7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K6U7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K6U7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K6U7-4_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K6U7-4_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K8T7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K8T7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K8U7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K8U7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K8U7-4_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421K8U7-4_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421PF4P7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421PF4P7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421PF8P7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6, "AT32F421PF8P7_v2.menu");
            this.CountPersent();
            
            // AT32F435 gets 15 parts and 30 steps.
            string dir1_7 = dir1 + "\\AT32F435";
           
            if (!Directory.Exists(dir1_7))
                Directory.CreateDirectory(dir1_7);
            else
            {
                Directory.Delete(dir1_7, true);
                Directory.CreateDirectory(dir1_7);
            }

            this.CopyFileToFolder(dir1_7, "AT32F435CCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CCU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CCU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CGU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CGU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CMT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CMT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CMU7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435CMU7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435RCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435RCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435RGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435RGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435RMT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435RMT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435VCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435VCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435VGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435VGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435VMT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435VMT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435ZCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435ZCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435ZGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435ZGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435ZMT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7, "AT32F435ZMT7_v2.menu");
            this.CountPersent();

            // AT32F437 gets 9 parts and 18 steps. This brings the device writer to 216 files, 108
            // parts times two.
            string dir1_8 = dir1 + "\\AT32F437";
            
            if (!Directory.Exists(dir1_8))
                Directory.CreateDirectory(dir1_8);
            else
            {
                Directory.Delete(dir1_8, true);
                Directory.CreateDirectory(dir1_8);
            }

            this.CopyFileToFolder(dir1_8, "AT32F437RCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437RCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437RGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437RGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437RMT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437RMT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437VCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437VCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437VGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437VGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437VMT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437VMT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437ZCT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437ZCT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437ZGT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437ZGT7_v2.menu");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437ZMT7_v2.i79");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8, "AT32F437ZMT7_v2.menu");
            this.CountPersent();
        }

        /// <summary>
        /// Writes flash loader files into arm\config\flashloader\SelriRix. Each family gets one
        /// folder per part from AddFlashLoader, a FlashAlgorithm folder, and for some families an
        /// _EXT or _SYSMEM_AP folder. That is 309 files.
        /// </summary>
        private void CopyFile_flashloader()
        {
            // Merges into existing folders. Nothing is deleted here: FileMode.Create overwrites
            // files with the listed names, and any other files already present stay. Each family
            // below adds part folders through AddFlashLoader, plus a FlashAlgorithm folder placed
            // beside them.
            string dir1 = this.textBox1.Text + "\\arm\\config\\flashloader";
            if (!Directory.Exists(dir1))
            {
                Directory.CreateDirectory(dir1);
            }

            dir1 += "\\SelriRix";
            if (!Directory.Exists(dir1))
                Directory.CreateDirectory(dir1);

            // AT32F403 gets 13 part folders (26 steps), 10 _EXT files and 8 FlashAlgorithm files,
            // for 44 steps in all.
            string dir1_1 = dir1 + "\\AT32F403";
           
            if (!Directory.Exists(dir1_1))
                Directory.CreateDirectory(dir1_1);
            // Part names for this family stop short, so "AT32F403CB" yields folder AT32F403CB
            // holding FlashAT32F403CB.board and FlashAT32F403CB.flash. Most other families pass
            // full names such as AT32F415C8T7.
            AddFlashLoader(dir1_1, "AT32F403CB");
            AddFlashLoader(dir1_1, "AT32F403CC");
            AddFlashLoader(dir1_1, "AT32F403CE");
            AddFlashLoader(dir1_1, "AT32F403CG");
            AddFlashLoader(dir1_1, "AT32F403RC");
            AddFlashLoader(dir1_1, "AT32F403RE");
            AddFlashLoader(dir1_1, "AT32F403RG");
            AddFlashLoader(dir1_1, "AT32F403VC");
            AddFlashLoader(dir1_1, "AT32F403VE");
            AddFlashLoader(dir1_1, "AT32F403VG");
            AddFlashLoader(dir1_1, "AT32F403ZC");
            AddFlashLoader(dir1_1, "AT32F403ZE");
            AddFlashLoader(dir1_1, "AT32F403ZG");

            // Ten files: TYPE1 and TYPE2, each in 1M, 2M, 4M, 8M and 16M.
            string dir1_1_1 = dir1_1 + "\\AT32F403_EXT";
            if (!Directory.Exists(dir1_1_1))
                Directory.CreateDirectory(dir1_1_1);

            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE1_1M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE1_2M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE1_4M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE1_8M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE1_16M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE2_1M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE2_2M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE2_4M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE2_8M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_1, "FlashAT32F403_EXT_TYPE2_16M.flash");
            this.CountPersent();

            // Eight files: four sizes, the two _EXT types, UOB and the family .mac file.
            string dir1_1_2 = dir1_1 + "\\FlashAlgorithm";
            if (!Directory.Exists(dir1_1_2))
                Directory.CreateDirectory(dir1_1_2);

            this.CopyFileToFolder(dir1_1_2, "Flash_AT32F403_128K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_2, "Flash_AT32F403_256K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_2, "Flash_AT32F403_512K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_2, "Flash_AT32F403_1024K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_2, "Flash_AT32F403_EXT_TYPE1.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_2, "Flash_AT32F403_EXT_TYPE2.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_2, "Flash_AT32F403_UOB.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_1_2, "FlashAT32F403xx.mac");
            this.CountPersent();

            // AT32F415 gets 14 part folders (28 steps), 1 _SYSMEM_AP file and 6 FlashAlgorithm
            // files, for 35 steps.
            string dir1_2 = dir1 + "\\AT32F415";
            
            if (!Directory.Exists(dir1_2))
                Directory.CreateDirectory(dir1_2);
            AddFlashLoader(dir1_2, "AT32F415C8T7");
            AddFlashLoader(dir1_2, "AT32F415CBT7");
            AddFlashLoader(dir1_2, "AT32F415CBU7");
            AddFlashLoader(dir1_2, "AT32F415CCT7");
            AddFlashLoader(dir1_2, "AT32F415CCU7");
            AddFlashLoader(dir1_2, "AT32F415K8U7-4");
            AddFlashLoader(dir1_2, "AT32F415KBU7-4");
            AddFlashLoader(dir1_2, "AT32F415KCU7-4");
            AddFlashLoader(dir1_2, "AT32F415R8T7");
            AddFlashLoader(dir1_2, "AT32F415RBT7");
            AddFlashLoader(dir1_2, "AT32F415RCT7");
            AddFlashLoader(dir1_2, "AT32F415R8T7-7");
            AddFlashLoader(dir1_2, "AT32F415RBT7-7");
            AddFlashLoader(dir1_2, "AT32F415RCT7-7");

            string dir1_2_1 = dir1_2 + "\\AT32F415_SYSMEM_AP";
            if (!Directory.Exists(dir1_2_1))
                Directory.CreateDirectory(dir1_2_1);

            this.CopyFileToFolder(dir1_2_1, "FlashAT32F415_SYSMEM_AP.flash");
            this.CountPersent();

            // Six files: three sizes, SYSMEM_AP, UOB and the family .mac file.
            string dir1_2_2 = dir1_2 + "\\FlashAlgorithm";
            if (!Directory.Exists(dir1_2_2))
                Directory.CreateDirectory(dir1_2_2);

            this.CopyFileToFolder(dir1_2_2, "Flash_AT32F415_64K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2_2, "Flash_AT32F415_128K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2_2, "Flash_AT32F415_256K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2_2, "Flash_AT32F415_SYSMEM_AP.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2_2, "Flash_AT32F415_UOB.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_2_2, "FlashAT32F415xx.mac");
            this.CountPersent();

            // AT32F413 gets 9 part folders (18 steps) including AT32FEBKC8, 20 _EXT files and 9
            // FlashAlgorithm files, for 47 steps.
            string dir1_3 = dir1 + "\\AT32F413";
        
            if (!Directory.Exists(dir1_3))
                Directory.CreateDirectory(dir1_3);
            AddFlashLoader(dir1_3, "AT32F413C8");
            AddFlashLoader(dir1_3, "AT32F413CB");
            AddFlashLoader(dir1_3, "AT32F413CC");
            AddFlashLoader(dir1_3, "AT32F413KB");
            AddFlashLoader(dir1_3, "AT32F413KC");
            AddFlashLoader(dir1_3, "AT32F413RB");
            AddFlashLoader(dir1_3, "AT32F413RC");
            AddFlashLoader(dir1_3, "AT32F413TB");
            AddFlashLoader(dir1_3, "AT32FEBKC8");

            string dir1_3_1 = dir1_3 + "\\AT32F413_EXT";
            if (!Directory.Exists(dir1_3_1))
                Directory.CreateDirectory(dir1_3_1);

            // The 20 _EXT files are TYPE1 and TYPE2, crossed with REMAP0 and REMAP1, crossed with
            // five sizes: 2 x 2 x 5 = 20.
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP0_1M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP0_2M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP0_4M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP0_8M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP0_16M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP1_1M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP1_2M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP1_4M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP1_8M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE1_REMAP1_16M.flash");
            this.CountPersent();

            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP0_1M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP0_2M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP0_4M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP0_8M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP0_16M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP1_1M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP1_2M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP1_4M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP1_8M.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_1, "FlashAT32F413_EXT_TYPE2_REMAP1_16M.flash");
            this.CountPersent();

            // Nine files: three sizes, the four TYPE and REMAP combinations, UOB and the family
            // .mac file.
            string dir1_3_2 = dir1_3 + "\\FlashAlgorithm";
            if (!Directory.Exists(dir1_3_2))
                Directory.CreateDirectory(dir1_3_2);

            this.CopyFileToFolder(dir1_3_2, "Flash_AT32F413_64K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_2, "Flash_AT32F413_128K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_2, "Flash_AT32F413_256K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_2, "Flash_AT32F413_EXT_TYPE1_REMAP0.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_2, "Flash_AT32F413_EXT_TYPE1_REMAP1.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_2, "Flash_AT32F413_EXT_TYPE2_REMAP0.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_2, "Flash_AT32F413_EXT_TYPE2_REMAP1.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_2, "Flash_AT32F413_UOB.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_3_2, "FlashAT32F413xx.mac");
            this.CountPersent();


            // AT32F403A gets 12 part folders (24 steps), 4 _EXT files and 9 FlashAlgorithm files,
            // for 37 steps.
            string dir1_4 = dir1 + "\\AT32F403A";
             
            if (!Directory.Exists(dir1_4))
                Directory.CreateDirectory(dir1_4);
            AddFlashLoader(dir1_4, "AT32F403ACCT7");
            AddFlashLoader(dir1_4, "AT32F403ACET7");
            AddFlashLoader(dir1_4, "AT32F403ACGT7");
            AddFlashLoader(dir1_4, "AT32F403ACCU7");
            AddFlashLoader(dir1_4, "AT32F403ACEU7");
            AddFlashLoader(dir1_4, "AT32F403ACGU7");
            AddFlashLoader(dir1_4, "AT32F403ARCT7");
            AddFlashLoader(dir1_4, "AT32F403ARET7");
            AddFlashLoader(dir1_4, "AT32F403ARGT7");
            AddFlashLoader(dir1_4, "AT32F403AVCT7");
            AddFlashLoader(dir1_4, "AT32F403AVET7");
            AddFlashLoader(dir1_4, "AT32F403AVGT7");

            string dir1_4_1 = dir1_4 + "\\AT32F403A_EXT";
            if (!Directory.Exists(dir1_4_1))
                Directory.CreateDirectory(dir1_4_1);

            // Unlike AT32F403 and AT32F413, these _EXT files carry no size suffix: one file per
            // TYPE and REMAP pair, 4 in all.
            this.CopyFileToFolder(dir1_4_1, "FlashAT32F403A_EXT_TYPE1_REMAP0.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_1, "FlashAT32F403A_EXT_TYPE1_REMAP1.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_1, "FlashAT32F403A_EXT_TYPE2_REMAP0.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_1, "FlashAT32F403A_EXT_TYPE2_REMAP1.flash");
            this.CountPersent();

            // Nine files: three sizes, the four TYPE and REMAP combinations, USD and the family
            // .mac file.
            string dir1_4_2 = dir1_4 + "\\FlashAlgorithm";
            if (!Directory.Exists(dir1_4_2))
                Directory.CreateDirectory(dir1_4_2);

            this.CopyFileToFolder(dir1_4_2, "Flash_AT32F403A_256K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_2, "Flash_AT32F403A_512K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_2, "Flash_AT32F403A_1024K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_2, "Flash_AT32F403A_EXT_TYPE1_REMAP0.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_2, "Flash_AT32F403A_EXT_TYPE1_REMAP1.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_2, "Flash_AT32F403A_EXT_TYPE2_REMAP0.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_2, "Flash_AT32F403A_EXT_TYPE2_REMAP1.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_2, "Flash_AT32F403A_USD.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_4_2, "FlashAT32F403Axx.mac");
            this.CountPersent();

            // AT32F407 gets 8 part folders (16 steps), 4 _EXT files and 9 FlashAlgorithm files,
            // for 29 steps.
            string dir1_5 = dir1 + "\\AT32F407";
          
            if (!Directory.Exists(dir1_5))
                Directory.CreateDirectory(dir1_5);
            AddFlashLoader(dir1_5, "AT32F407RCT7");
            AddFlashLoader(dir1_5, "AT32F407RET7");
            AddFlashLoader(dir1_5, "AT32F407RGT7");
            AddFlashLoader(dir1_5, "AT32F407VCT7");
            AddFlashLoader(dir1_5, "AT32F407VET7");
            AddFlashLoader(dir1_5, "AT32F407VGT7");
            AddFlashLoader(dir1_5, "AT32F407AVCT7");
            AddFlashLoader(dir1_5, "AT32F407AVGT7");

            string dir1_5_1 = dir1_5 + "\\AT32F407_EXT";
            if (!Directory.Exists(dir1_5_1))
                Directory.CreateDirectory(dir1_5_1);

            this.CopyFileToFolder(dir1_5_1, "FlashAT32F407_EXT_TYPE1_REMAP0.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_1, "FlashAT32F407_EXT_TYPE1_REMAP1.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_1, "FlashAT32F407_EXT_TYPE2_REMAP0.flash");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_1, "FlashAT32F407_EXT_TYPE2_REMAP1.flash");
            this.CountPersent();

            // Same nine-file pattern as AT32F403A, with AT32F407 names.
            string dir1_5_2 = dir1_5 + "\\FlashAlgorithm";
            if (!Directory.Exists(dir1_5_2))
                Directory.CreateDirectory(dir1_5_2);

            this.CopyFileToFolder(dir1_5_2, "Flash_AT32F407_256K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_2, "Flash_AT32F407_512K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_2, "Flash_AT32F407_1024K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_2, "Flash_AT32F407_EXT_TYPE1_REMAP0.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_2, "Flash_AT32F407_EXT_TYPE1_REMAP1.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_2, "Flash_AT32F407_EXT_TYPE2_REMAP0.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_2, "Flash_AT32F407_EXT_TYPE2_REMAP1.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_2, "Flash_AT32F407_USD.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_5_2, "FlashAT32F407xx.mac");
            this.CountPersent();

            // AT32F421 gets 1 _SYSMEM_AP file, 23 part folders (46 steps) and 6 FlashAlgorithm
            // files, for 53 steps.
            string dir1_6 = dir1 + "\\AT32F421";
         
            if (!Directory.Exists(dir1_6))
                Directory.CreateDirectory(dir1_6);

            // The _SYSMEM_AP folder and its single file come before the part folders here, the
            // reverse of AT32F415. Only the order of progress steps changes, not their total.
            string dir1_6_1 = dir1_6 + "\\AT32F421_SYSMEM_AP";
            if (!Directory.Exists(dir1_6_1))
                Directory.CreateDirectory(dir1_6_1);

            this.CopyFileToFolder(dir1_6_1, "FlashAT32F421_SYSMEM_AP.flash");
            this.CountPersent();

            AddFlashLoader(dir1_6, "AT32F421C4T7");
            AddFlashLoader(dir1_6, "AT32F421C6T7");
            AddFlashLoader(dir1_6, "AT32F421C8T7");
            AddFlashLoader(dir1_6, "AT32F421F4P7");
            AddFlashLoader(dir1_6, "AT32F421F6P7");
            AddFlashLoader(dir1_6, "AT32F421F8P7");
            AddFlashLoader(dir1_6, "AT32F421F4U7");
            AddFlashLoader(dir1_6, "AT32F421F6U7");
            AddFlashLoader(dir1_6, "AT32F421F8U7");
            AddFlashLoader(dir1_6, "AT32F421G4U7");
            AddFlashLoader(dir1_6, "AT32F421G6U7");
            AddFlashLoader(dir1_6, "AT32F421G8U7");
            AddFlashLoader(dir1_6, "AT32F421K4T7");
            AddFlashLoader(dir1_6, "AT32F421K6T7");
            AddFlashLoader(dir1_6, "AT32F421K8T7");
            AddFlashLoader(dir1_6, "AT32F421K4U7");
            AddFlashLoader(dir1_6, "AT32F421K6U7");
            AddFlashLoader(dir1_6, "AT32F421K8U7");
            AddFlashLoader(dir1_6, "AT32F421K4U7-4");
            AddFlashLoader(dir1_6, "AT32F421K6U7-4");
            AddFlashLoader(dir1_6, "AT32F421K8U7-4");
            AddFlashLoader(dir1_6, "AT32F421PF4P7");
            AddFlashLoader(dir1_6, "AT32F421PF8P7");

            // Six files: 16K, 32K and 64K, SYSMEM_AP, UOB and the family .mac file.
            string dir1_6_2 = dir1_6 + "\\FlashAlgorithm";
            if (!Directory.Exists(dir1_6_2))
                Directory.CreateDirectory(dir1_6_2);

            this.CopyFileToFolder(dir1_6_2, "Flash_AT32F421_16K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6_2, "Flash_AT32F421_32K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6_2, "Flash_AT32F421_64K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6_2, "Flash_AT32F421_SYSMEM_AP.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6_2, "Flash_AT32F421_UOB.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_6_2, "FlashAT32F421xx.mac");
            this.CountPersent();

            // AT32F435 gets 15 part folders (30 steps) and 8 FlashAlgorithm files, for 38 steps.
            // It has no _EXT or _SYSMEM_AP folder.
            string dir1_7 = dir1 + "\\AT32F435";
          
            if (!Directory.Exists(dir1_7))
                Directory.CreateDirectory(dir1_7);
            AddFlashLoader(dir1_7, "AT32F435CCT7");
            AddFlashLoader(dir1_7, "AT32F435CCU7");
            AddFlashLoader(dir1_7, "AT32F435CGT7");
            AddFlashLoader(dir1_7, "AT32F435CGU7");
            AddFlashLoader(dir1_7, "AT32F435CMT7");
            AddFlashLoader(dir1_7, "AT32F435CMU7");
            AddFlashLoader(dir1_7, "AT32F435RCT7");
            AddFlashLoader(dir1_7, "AT32F435RGT7");
            AddFlashLoader(dir1_7, "AT32F435RMT7");
            AddFlashLoader(dir1_7, "AT32F435VCT7");
            AddFlashLoader(dir1_7, "AT32F435VGT7");
            AddFlashLoader(dir1_7, "AT32F435VMT7");
            AddFlashLoader(dir1_7, "AT32F435ZCT7");
            AddFlashLoader(dir1_7, "AT32F435ZGT7");
            AddFlashLoader(dir1_7, "AT32F435ZMT7");

            // Eight files: five sizes, two USD variants and the family .mac file.
            string dir1_7_1 = dir1_7 + "\\FlashAlgorithm";
            if (!Directory.Exists(dir1_7_1))
                Directory.CreateDirectory(dir1_7_1);

            this.CopyFileToFolder(dir1_7_1, "Flash_AT32F435_192K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7_1, "Flash_AT32F435_256K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7_1, "Flash_AT32F435_960K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7_1, "Flash_AT32F435_1024K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7_1, "Flash_AT32F435_4032K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7_1, "Flash_AT32F435_USD_512.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7_1, "Flash_AT32F435_USD_4096.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_7_1, "FlashAT32F435xx.mac");
            this.CountPersent();

            // AT32F437 gets 9 part folders (18 steps) and 8 FlashAlgorithm files, for 26 steps.
            // This brings the flash loader writer to 309.
            string dir1_8 = dir1 + "\\AT32F437";
            
            if (!Directory.Exists(dir1_8))
                Directory.CreateDirectory(dir1_8);
            AddFlashLoader(dir1_8, "AT32F437RCT7");
            AddFlashLoader(dir1_8, "AT32F437RGT7");
            AddFlashLoader(dir1_8, "AT32F437RMT7");
            AddFlashLoader(dir1_8, "AT32F437VCT7");
            AddFlashLoader(dir1_8, "AT32F437VGT7");
            AddFlashLoader(dir1_8, "AT32F437VMT7");
            AddFlashLoader(dir1_8, "AT32F437ZCT7");
            AddFlashLoader(dir1_8, "AT32F437ZGT7");
            AddFlashLoader(dir1_8, "AT32F437ZMT7");
            // Same eight-file pattern as AT32F435, with AT32F437 names.
            string dir1_8_1 = dir1_8 + "\\FlashAlgorithm";
            if (!Directory.Exists(dir1_8_1))
                Directory.CreateDirectory(dir1_8_1);

            this.CopyFileToFolder(dir1_8_1, "Flash_AT32F437_192K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8_1, "Flash_AT32F437_256K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8_1, "Flash_AT32F437_960K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8_1, "Flash_AT32F437_1024K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8_1, "Flash_AT32F437_4032K.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8_1, "Flash_AT32F437_USD_512.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8_1, "Flash_AT32F437_USD_4096.out");
            this.CountPersent();
            this.CopyFileToFolder(dir1_8_1, "FlashAT32F437xx.mac");
            this.CountPersent();
        }

        /// <summary>
        /// Creates dstDirPos\MCUName and writes "Flash" + MCUName + ".board" and ".flash" into it.
        /// That is two progress steps per call. For example, "AT32F415K8U7-4" gives
        /// FlashAT32F415K8U7-4.board and FlashAT32F415K8U7-4.flash.
        /// </summary>
        private void AddFlashLoader(string dstDirPos, string MCUName)
        {
            string newpath = dstDirPos + "\\" + MCUName;
            if(!Directory.Exists(newpath))
                Directory.CreateDirectory(newpath);
            
            // The resource names come from the argument, so each MCUName passed in must have
            // matching embedded .board and .flash resources. Otherwise CopyFileToFolder throws and
            // the whole run ends as a failure.
            this.CopyFileToFolder(newpath, "Flash" + MCUName + ".board");
            this.CountPersent();
            this.CopyFileToFolder(newpath, "Flash" + MCUName + ".flash");
            this.CountPersent();
        }
        /// <summary>
        /// Writes the 26 linker configuration files into arm\config\linker\SelriRix, all in one
        /// folder with no per-family subfolders.
        /// </summary>
        private void CopyFile_linker()
        {
            string dir1 = this.textBox1.Text + "\\arm\\config\\linker";
            if (!Directory.Exists(dir1))
            {
                Directory.CreateDirectory(dir1);
            }

            dir1 += "\\SelriRix";
            if (!Directory.Exists(dir1))
                Directory.CreateDirectory(dir1);

            // The first 11 files cover AT32F403, AT32F413, AT32FEBKx8 and AT32F415. As in the
            // other writers, existing files with these names are overwritten and other files are
            // kept.
            this.CopyFileToFolder(dir1, "AT32F403xB.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403xC.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403xE.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403xG.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F413x8.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F413xB.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F413xC.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32FEBKx8.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F415x8.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F415xB.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F415xC.icf");
            this.CountPersent();

            // The remaining 15 files cover AT32F403A, AT32F407, AT32F421, AT32F435 and AT32F437.
            // The last call brings the bar to 594 and the label to 100%.
            this.CopyFileToFolder(dir1, "AT32F403AxC.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403AxE.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F403AxG.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F407xC.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F407xE.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F407xG.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F421x4.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F421x6.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F421x8.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F435xC.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F435xG.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F435xM.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F437xC.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F437xG.icf");
            this.CountPersent();
            this.CopyFileToFolder(dir1, "AT32F437xM.icf");
            this.CountPersent();
        }
        /// <summary>
        /// Copies one embedded resource to dstDirPos\filename. The resource name is the fixed
        /// prefix "AT32MCU_AddOn_ToIAR." followed by filename, so the file name on disk and the
        /// embedded name must match exactly. For example, "AT32F403xB.icf" is read from
        /// AT32MCU_AddOn_ToIAR.AT32F403xB.icf. dstDirPos must already exist, and every caller
        /// creates it first.
        /// </summary>
        private void CopyFileToFolder(string dstDirPos, string filename)
        {
            string filepath = dstDirPos + "\\" + filename;
            // GetManifestResourceStream returns null when no resource has that name. The Length
            // access below then throws a NullReferenceException, which reaches the catch in the
            // Start handler.
            Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("AT32MCU_AddOn_ToIAR." + filename);
            // The buffer is sized from the stream length, so the whole resource is held in memory
            // and written in one call.
            byte[] buffer = new byte[manifestResourceStream.Length];
            manifestResourceStream.Read(buffer, 0, (int)manifestResourceStream.Length);
            manifestResourceStream.Close();
            // FileMode.Create truncates an existing file of the same name or creates a new one.
            // This is how a rerun overwrites files from an earlier install.
            FileStream fileStream = new FileStream(filepath, FileMode.Create);
            BinaryWriter binaryWriter = new BinaryWriter(fileStream);
            binaryWriter.Write(buffer);
            // Closing the BinaryWriter flushes it and closes the FileStream it wraps, so the bytes
            // are on disk before the next file starts.
            binaryWriter.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Disposes the components container only for an explicit Dispose call, not from a
        /// finalizer, then lets the Form base class release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control, hooks the Click handlers for Browse, Start and Cancel,
        /// and sets up a fixed-size, centred form with no maximize or minimize box. It assigns all
        /// the control fields, so nothing may use them before it runs. label_persent starts at "0%"
        /// and label_finish starts empty. The form icon is read from the resource entry
        /// "$this.Icon".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.groupBox2 = new GroupBox();
            this.button_Browse = new Button();
            this.textBox1 = new TextBox();
            this.label5 = new Label();
            this.button_Start = new Button();
            this.button_Cancel = new Button();
            this.progressBar1 = new ProgressBar();
            this.label_persent = new Label();
            this.label_finish = new Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.groupBox1.Location = new Point(26, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(561, 63);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "This SETUP program installs:";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Verdana", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label1.Location = new Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new Size(341, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "AT32 MCU Device AddOn Package to IAR";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label2.Location = new Point(23, 89);
            this.label2.Name = "label2";
            this.label2.Size = new Size(318, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "This AddOn will install into the following product folder.";
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label3.Location = new Point(23, 115);
            this.label3.Name = "label3";
            this.label3.Size = new Size(474, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "To install to this folder,press \"Start\". To install to a different folder, press \"Browse\"";
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label4.Location = new Point(23, 141);
            this.label4.Name = "label4";
            this.label4.Size = new Size(152, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "and select another folder.";
            this.groupBox2.Controls.Add(this.button_Browse);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.groupBox2.Location = new Point(24, 172);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(564, 61);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Destination Folder";
            this.button_Browse.Location = new Point(488, 23);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new Size(70, 26);
            this.button_Browse.TabIndex = 1;
            this.button_Browse.Text = "Browse...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new EventHandler(this.button_Browse_Click);
            this.textBox1.Location = new Point(12, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(470, 21);
            this.textBox1.TabIndex = 0;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label5.Location = new Point(27, 243);
            this.label5.Name = "label5";
            this.label5.Size = new Size(97, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Realtime Status";
            this.button_Start.Font = new Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button_Start.Location = new Point(439, 312);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new Size(70, 26);
            this.button_Start.TabIndex = 2;
            this.button_Start.Text = "Start";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new EventHandler(this.button_Start_Click);
            this.button_Cancel.Font = new Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button_Cancel.Location = new Point(514, 312);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(70, 26);
            this.button_Cancel.TabIndex = 10;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            this.progressBar1.Location = new Point(30, 264);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(558, 24);
            this.progressBar1.TabIndex = 9;
            this.label_persent.AutoSize = true;
            this.label_persent.Font = new Font("Verdana", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label_persent.ForeColor = Color.DarkGreen;
            this.label_persent.Location = new Point(133, 243);
            this.label_persent.Name = "label_persent";
            this.label_persent.Size = new Size(31, 14);
            this.label_persent.TabIndex = 11;
            this.label_persent.Text = "0%";
            this.label_finish.AutoSize = true;
            this.label_finish.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label_finish.Location = new Point(30, 310);
            this.label_finish.Name = "label_finish";
            this.label_finish.Size = new Size(0, 13);
            this.label_finish.TabIndex = 12;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(609, 350);
            this.Controls.Add(this.label_finish);
            this.Controls.Add(this.label_persent);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Setup AT32 MCU AddOn Package to IAR V2.0.1";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
