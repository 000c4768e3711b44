/*
 * Backs up and restores a MySQL database with MySqlBackup, and can also start an external backup
 * program with command-line flags. The export and import methods build a connection string from
 * their parameters. When the given path is too short, they ask the user for a file through a
 * dialog. They then open a progress window in the shared static logForm and do the work either
 * synchronously (ExportToFile1) or on a BackgroundWorker (ExportToFile, ImportFromFile).
 * MySqlBackup progress and completion events go to the mb_* handlers, which re-invoke themselves
 * on the form's thread when InvokeRequired is true.
 */
using System;
using MySql.Data.MySqlClient;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using FENLETEC.Classes.SimpleLogger;
using FENLETEC.Classes.Configuration;
using FENLETEC.DB;
using System.Windows.Forms;
using FENLETEC.Controls.Shared;

namespace FENLETEC.Lib
{
    public static class Baza
    {
        /// <summary>
        /// Assigned by ExportToFile1, ExportToFile and ImportFromFile after any file dialog; the
        /// event handlers always write to whichever form was assigned last.
        /// </summary>
        private static ProgresLogForm logForm;

        /// <summary>
        /// Eksport bazy danych.
        /// </summary>
        public static void ExportOldToFile(string db, string server, string user, string pass, string fileNameFull = "", bool silent = false, bool waitForEnd = false)
        {
            string path = EdytorConfiguration.SavePath + "\\Kopie" + "\\oldbackup" + ".exe";

            // If the program is missing, the method returns with no message or log entry.
            if (File.Exists(path))
            {
                // Each non-empty parameter appends a flag and its quoted value; for example, db
                // "kopia" and server "srv 1" give ` -d kopia -a "srv 1"`.
                string arg = "";
                if (db.Length > 0)
                    arg += " -d " + QuoteArg(db);
                if (server.Length > 0)
                    arg += " -a " + QuoteArg(server);
                if (user.Length > 0)
                    arg += " -u " + QuoteArg(user);
                if (pass.Length > 0)
                    arg += " -p " + QuoteArg(pass);

                if (fileNameFull.Length > 0)
                    arg += " -o " + QuoteArg(fileNameFull);
                // The silent flag takes no value, so only " -s " is appended.
                if (silent)
                    arg += " -s ";

                // With waitForEnd the calling thread blocks until the process exits; otherwise
                // Process.Start returns at once and the exit is never observed.
                if (waitForEnd)
                {
                    Process myProcess = new Process() { StartInfo = { FileName = path, Arguments = arg } };
                    myProcess.Start();
                    myProcess.WaitForExit();
                }
                else
                    Process.Start(path, arg);
            }
        }

        /// <summary>
        /// Callers pass only strings already tested with Length, so value is non-null here. A value
        /// with no space, tab or double quote is returned unchanged; otherwise inner quotes become
        /// \" and the whole value is wrapped in quotes, so a"b becomes "a\"b".
        /// </summary>
        private static string QuoteArg(string value)
        {
            if (value.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Export bazy danych.
        /// </summary>
        public static void ExportToFile1(string db, string server, string user, string pass, string filePathFull = "", int port = 3307)
        {
            try
            {
                // The port defaults to 3307, and db becomes the connection's default database.
                string configCon = "server=" + server + ";user=" + user + ";pwd=" + pass + ";database=" + db + ";port=" + port + ";";
                // A path shorter than 6 characters counts as missing. If the dialog is cancelled,
                // FileName is empty and the path keeps its old value; an empty path then fails the
                // length test below, but the window is still shown.
                if (filePathFull.Length < 6)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "Plik Sql |*.sql";
                    saveFileDialog.Title = "Wybierz plik SQL do exportu";
                    saveFileDialog.ShowDialog();
                    if (saveFileDialog.FileName.Length > 0)
                        filePathFull = saveFileDialog.FileName;
                }

                //Poniżej nowy kod z okienkiem
                logForm = new ProgresLogForm();
                logForm.Title = "Export bazy danych.";
                logForm.ProgressValue = 0;
                logForm.ProgressMin = 0;
                logForm.ProgressMax = 100;
                logForm.LogLine("Start exportu bazy.");
                // Show is non-modal, so the export below runs synchronously on this same thread
                // while the window is open.
                logForm.Show();
                //Wyżej nowy kod z okienkiem

                if (filePathFull.Length > 4)
                {
                    using (MySqlConnection mySqlConnection = new MySqlConnection(configCon))
                    {
                        using (MySqlCommand mySqlCommand = new MySqlCommand())
                        {
                            using (MySqlBackup mySqlBackup = new MySqlBackup(mySqlCommand))
                            {
                                // These are the same handlers the worker-based ExportToFile uses,
                                // so progress and completion show in this window too.
                                mySqlBackup.ExportProgressChanged += new MySqlBackup.exportProgressChange(mb_ExportProgressChanged);
                                mySqlBackup.ExportCompleted += new MySqlBackup.exportComplete(mb_ExportCompleted);
                                try
                                {
                                    mySqlCommand.Connection = mySqlConnection;
                                    mySqlConnection.Open();
                                    mySqlBackup.ExportToFile(filePathFull);
                                    // This is reached only if ExportToFile did not throw, and the
                                    // MessageBox blocks until the user dismisses it.
                                    Logger.Log(Logger.Level.info, "Baza " + db + "(" + server + ") wyexportowana. ");
                                    //Poniżej nowy kod z okienkiem
                                    logForm.LogLine("Baza " + db + "(" + server + ") wyexportowana. ");
                                    MessageBox.Show("Baza " + db + "(" + server + ") wyexportowana !!!");
                                    //Wyżej nowy kod z okienkiem
                                }
                                catch (Exception ex)
                                {
                                    //Poniżej nowy kod z okienkiem
                                    logForm.LogLine("Export nie udany.");
                                    // Only the exception message goes to the logger; the window
                                    // gets just a generic line.
                                    Logger.Log(Logger.Level.err, "Export nie udany błąd: " + "\r\n" + ex.Message);
                                    //Wyżej nowy kod z okienkiem
                                }
                                finally
                                {
                                    // Close runs even when Open failed, and the using blocks then
                                    // dispose the connection, command and backup objects.
                                    mySqlConnection.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches failures outside the inner try, such as the dialog or the
                // MySqlConnection constructor rejecting the connection string, and shows the full
                // exception text.
                MessageBox.Show(ex.ToString(), "Export nie udany !!!");
            }
        }

        /// <summary>
        /// Import bazy danych.
        /// </summary>
        public static void ImportFromFile(string db, string server, string user, string pass, string filePathFull = "", int port = 3307)
        {
            // The connection's default database is fixed to test; the import target is chosen
            // separately through ImportInfo.TargetDatabase in bwImport_DoWork.
            string configCon = "server=" + server + ";user=" + user + ";pwd=" + pass + ";database=test" + ";port=" + port + ";";
            // The dialog opens when the path is shorter than 5 characters or not an existing file.
            // A cancelled dialog leaves the path unchanged, so the File.Exists test below sends it
            // to the error branch.
            if (filePathFull.Length < 5 || !File.Exists(filePathFull))
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Plik Sql |*.sql";
                openFileDialog.Title = "Otwórz plik SQL do importu";
                openFileDialog.ShowDialog();
                if (openFileDialog.FileName.Length > 0)
                    filePathFull = openFileDialog.FileName;
            }

            logForm = new ProgresLogForm();
            logForm.Title = "Import bazy danych.";
            logForm.ProgressValue = 0;
            logForm.ProgressMin = 0;
            logForm.ProgressMax = 100;
            logForm.LogLine("Start importowania bazy.");
            logForm.Show();

            if (File.Exists(filePathFull))
            {
                logForm.LogLine("Importowanie ...");
                // bwImport_DoWork reads this array by index as config, file, db, so the order must
                // match.
                object[] a = { configCon, filePathFull, db };
                // The worker has no RunWorkerCompleted handler, so the outcome is reported only
                // through MySqlBackup events, the window and the logger.
                BackgroundWorker bwImport = new BackgroundWorker();
                bwImport.DoWork += new DoWorkEventHandler(bwImport_DoWork);
                bwImport.RunWorkerAsync(a);
            }
            else
            {
                logForm.LogLine("Import nie udana brak pliku wejściowego " + filePathFull);
                // Setting the bar to 100 shows the failed import as finished.
                logForm.ProgressValue = 100;
                logForm.Refresh();
                Logger.Log(Logger.Level.err, "Import nie udana brak pliku wejściowego " + filePathFull);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so every direct access to logForm goes through Invoke,
        /// which waits until the form's thread has run the delegate.
        /// </summary>
        private static void bwImport_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arg = e.Argument as object[];
            string config = arg[0] as string;
            string file = arg[1] as string;
            string db = arg[2] as string;

            using (MySqlConnection conn = new MySqlConnection(config))
            {
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    using (MySqlBackup mb = new MySqlBackup(cmd))
                    {
                        mb.ImportProgressChanged += new MySqlBackup.importProgressChange(mb_ImportProgressChanged);
                        mb.ImportCompleted += new MySqlBackup.importComplete(mb_ImportCompleted);
                        logForm.Invoke((MethodInvoker)(() => logForm.ProgressMax = 100));
                        // A relative file name resolves against the process's current directory.
                        mb.ImportInfo.ErrorLogFile = "LogImport.txt";
                        // An empty db falls back to the fixed name "fenletec" for the import
                        // target.
                        if (db.Length > 0)
                            mb.ImportInfo.TargetDatabase = db;
                        else
                            mb.ImportInfo.TargetDatabase = "fenletec";
                        try
                        {
                            cmd.Connection = conn;
                            conn.Open();
                            mb.ImportFromFile(file);
                        }
                        catch (Exception ex)
                        {
                            logForm.Invoke((MethodInvoker)(() => logForm.LogLine("Import nie udany.")));
                            Logger.Log(Logger.Level.err, "Import nie udany błąd: " + "\r\n" + ex.Message);
                            // Returning here skips the code after the try; the finally block still
                            // closes the connection first.
                            return;
                        }
                        finally
                        {
                            conn.Close();
                        }

                        // This is reached only after ImportFromFile succeeded. The connection is
                        // already closed, so only its DataSource string is read, and the caller's
                        // db is passed rather than the fallback chosen above.
                        BD dB = new BD(DBSysUsers.niskie, conn.DataSource, db);
                        dB.UserCreate(DBSysUsers.dane, db);

                    }
                }
            }
        }

        /// <summary>
        /// Completion may be raised off the form's thread, so the handler re-invokes itself there,
        /// logs a line for each completion type and then fills the bar for any outcome.
        /// </summary>
        private static void mb_ImportCompleted(object sender, ImportCompleteArgs e)
        {
            if (logForm.InvokeRequired)
            {
                logForm.Invoke((MethodInvoker)(() => mb_ImportCompleted(sender, e)));
                return;
            }

            switch (e.CompletedType)

            {
                case ImportCompleteArgs.CompleteType.Cancelled:
                    logForm.LogLine("Import anulowano.");
                    break;
                case ImportCompleteArgs.CompleteType.Completed:
                    logForm.LogLine("Import ukończony pomyślnie.");
                    break;
                case ImportCompleteArgs.CompleteType.Error:
                    logForm.LogLine("Import zakończono z powodu błędu: " + e.LastError);
                    break;
                default:
                    break;
            }
            // 100 matches the ProgressMax used for imports, so the bar ends full.
            logForm.ProgressValue = 100;
            logForm.Refresh();
        }

        private static void mb_ImportProgressChanged(object sender, ImportProgressArgs e)
        {
            // The null check keeps the handler from failing when no window has been assigned.
            if (logForm != null)
            {
                if (logForm.InvokeRequired)
                {
                    logForm.Invoke((MethodInvoker)(() => mb_ImportProgressChanged(sender, e)));
                    return;
                }
                // PercentageCompleted maps directly onto the bar because ProgressMax stays at 100
                // during imports.
                logForm.ProgressValue = e.PercentageCompleted;
                logForm.Refresh();
            }
        }

        /// <summary>
        /// Export bazy danych.
        /// </summary>
        public static void ExportToFile(string db, string server, string user, string pass, string filePathFull = "", int port = 3307)
        {
            string configCon = "server=" + server + ";user=" + user + ";pwd=" + pass + ";database=" + db + ";port=" + port + ";";
            // Unlike ExportToFile1, a cancelled dialog returns here before any window is created.
            if (filePathFull.Length < 6)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Plik Sql |*.sql";
                saveFileDialog.Title = "Wybierz plik SQL do exportu";
                saveFileDialog.ShowDialog();
                if (saveFileDialog.FileName.Length > 0)
                    filePathFull = saveFileDialog.FileName;
                else
                    return;
            }

            //Poniżej nowy kod z okienkiem
            logForm = new ProgresLogForm();
            logForm.Title = "Export bazy danych.";
            logForm.ProgressValue = 0;
            logForm.ProgressMin = 0;
            logForm.ProgressMax = 100;
            logForm.LogLine("Start exportu bazy.");
            logForm.Show();
            //Wyżej nowy kod z okienkiem

            logForm.LogLine("Exportowanie ...");
            // bwExport_DoWork reads the array in the same config, file, db order.
            object[] a = { configCon, filePathFull, db };
            BackgroundWorker bwExport = new BackgroundWorker();
            bwExport.DoWork += new DoWorkEventHandler(bwExport_DoWork);
            bwExport.RunWorkerAsync(a);
        }

        /// <summary>
        /// Works like bwImport_DoWork, but a failure is only logged and does not return, so the
        /// code after the finally runs either way.
        /// </summary>
        private static void bwExport_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arg = e.Argument as object[];
            string config = arg[0] as string;
            string file = arg[1] as string;
            string db = arg[2] as string;

            using (MySqlConnection conn = new MySqlConnection(config))
            {
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    using (MySqlBackup mb = new MySqlBackup(cmd))
                    {
                        mb.ExportProgressChanged += new MySqlBackup.exportProgressChange(mb_ExportProgressChanged);
                        mb.ExportCompleted += new MySqlBackup.exportComplete(mb_ExportCompleted);
                        // Invoke is needed because the worker thread cannot set form properties
                        // directly.
                        logForm.Invoke((MethodInvoker)(() => logForm.ProgressMax = 100));
                        mb.ImportInfo.ErrorLogFile = "LogExport.txt";
                        try
                        {
                            cmd.Connection = conn;
                            conn.Open();
                            mb.ExportToFile(file);
                        }
                        catch (Exception ex)
                        {
                            logForm.Invoke((MethodInvoker)(() => logForm.LogLine("Export nie udany.")));
                            Logger.Log(Logger.Level.err, "Export nie udany błąd: " + "\r\n" + ex.Message);
                        }
                        finally
                        {
                            conn.Close();
                        }
                        BD dB = new BD(DBSysUsers.niskie, conn.DataSource, db);
                    }
                }
            }
        }

        /// <summary>
        /// Setting ProgressValue to ProgressMax fills the bar whatever maximum the progress handler
        /// last set; for example, 12 tables gives 12 of 12.
        /// </summary>
        private static void mb_ExportCompleted(object sender, ExportCompleteArgs e)
        {
            if (logForm.InvokeRequired)
            {
                logForm.Invoke((MethodInvoker)(() => mb_ExportCompleted(sender, e)));
                return;
            }

            switch (e.CompletionType)

            {
                case MySqlBackup.ProcessEndType.Cancelled:
                    logForm.LogLine("Import anulowano.");
                    break;
                case MySqlBackup.ProcessEndType.Complete:
                    logForm.LogLine("Import ukończony pomyślnie.");
                    break;
                case MySqlBackup.ProcessEndType.Error:
                    logForm.LogLine("Import zakończono z powodu błędu: " + e.LastError);
                    break;
                case MySqlBackup.ProcessEndType.UnknownStatus:
                    logForm.LogLine("Nieokreślony błąd: " + e.LastError);
                    break;
                default:
                    break;
            }
            logForm.ProgressValue = logForm.ProgressMax;
            logForm.Refresh();
        }

        private static void mb_ExportProgressChanged(object sender, ExportProgressArgs e)
        {
            if (logForm != null)
            {
                if (logForm.InvokeRequired)
                {
                    logForm.Invoke((MethodInvoker)(() => mb_ExportProgressChanged(sender, e)));
                    return;
                }

                // This replaces the 100 set at start with the table count; for example, table
                // index 3 of 12 shows 3/12 of the bar.
                logForm.ProgressMax = e.TotalTables;
                logForm.ProgressValue = e.CurrentTableIndex;
                logForm.Refresh();
            }
        }
    }
}
