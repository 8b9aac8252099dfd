/*
 * Runs one ProcessModel as a folder-watching batch. Run submits every file under SourceFolder to a
 * JobProcessor, then puts a FileSystemWatcher on that folder and on each subfolder so that new
 * files are submitted as they appear, until Stop. SubmitJob waits for a file to be free, then
 * picks the job envelope type from ProcessType and copies settings from the model into it. When a
 * job completes, its results are copied into OutputFolder or ErrorFolder under the same relative
 * subfolder, a log line is written and the source file is deleted. UpdateStatus refreshes the form
 * on the UI thread and is repeated by a one-second timer until Close.
 */
using System.Collections.Generic;
using BelsaTra.App;
using System.IO;
using System;
using System.Windows.Forms;
using System.Timers;
using System.Collections.ObjectModel;
using SolidFramework.Services;
using BelsaTra.Program.Properties;
using System.Drawing.Imaging;
using System.Diagnostics;
using SolidFramework.Services.Plumbing;
using SolidFramework.Plumbing;
using SolidFramework.Conversion;
using SolidFramework.Converters.Plumbing;
using System.Drawing;
using System.Threading;

namespace BelsaTra.Program
{
    public class ProcessQueue
    {
        public delegate void MethodUpdateStatus();

        ProcessModel processModel;
        BelsaTra.App.Application app;
        BatchMainForm form;
        JobProcessor jobProcessor;
        List<FileSystemWatcher> watchers;
        /// <summary>
        /// Set to a PNG written into the user folder when VerifyUser returns false, otherwise null.
        /// Word conversion jobs receive it as is.
        /// </summary>
        string imageWatermarkPath;
        System.Timers.Timer updateTimer;
        /// <summary>
        /// Nonzero while the body of UpdateStatus runs. A call that arrives in that window returns
        /// at once instead of refreshing a second time.
        /// </summary>
        int inStatusUpdate;
        /// <summary>
        /// Set by Close so that UpdateStatus stops creating refresh timers.
        /// </summary>
        bool closed;

        public ProcessQueue(ProcessModel processModel, 
            BelsaTra.App.Application app, BatchMainForm form)
        {
            this.processModel = processModel;
            this.app = app;
            this.form = form;
            imageWatermarkPath = Path.Combine(app.UserPath, "watermark.png" );
            // The old file is deleted whatever VerifyUser returns, so a PNG left by an earlier
            // instance is not handed to jobs after verification succeeds.
            if( File.Exists( imageWatermarkPath ) )
                File.Delete( imageWatermarkPath );
            if( !app.VerifyUser() )
            {
                Image img = Resource.watermark;
                img.Save( imageWatermarkPath, ImageFormat.Png );
            }
            else
                imageWatermarkPath = null;
            watchers = new List<FileSystemWatcher>();            
            jobProcessor = new JobProcessor();
            // Subscribed before any job can be submitted, so no completion is missed. The final
            // UpdateStatus call also starts the one-second refresh timer.
            jobProcessor.JobCompletedEvent += new EventHandler<JobCompletedEventArgs>(jobProcessor_JobCompletedEvent);
            UpdateStatus();
        }

        /// <summary>
        /// Shows minutes with one decimal above one minute, otherwise seconds with two decimals.
        /// For example, 90 s gives "1.5" in XMinutes, while exactly 60 s has TotalMinutes equal to
        /// 1, not above it, and gives "60.00" in XSeconds.
        /// </summary>
        string GetElapsedTimeString( TimeSpan elapsed )
        {
            if( elapsed.TotalMinutes > 1 )
                return string.Format( SharedResources.XMinutes, elapsed.TotalMinutes.ToString("F1") );
            else
                return string.Format( SharedResources.XSeconds, elapsed.TotalSeconds.ToString("F2") );
        }

        /// <summary>
        /// Returns null when VerifyUser succeeds, so envelopes built by SubmitJob then carry no
        /// text watermark. Otherwise it builds an outlined, 45-degree text watermark with the
        /// product name put into the resource text.
        /// </summary>
        public TextWatermark GetTrialTextWatermark()
        {
            TextWatermark wm = null;
            if( !app.VerifyUser() )
            {
                wm = new TextWatermark();
                wm.Angle = 45;
                wm.Color = Color.FromArgb( 170, 202, 223 );
                wm.Text = SolidFramework.Plumbing.Utilities.ProcessResourceTags(SharedResources.TrialWatermarkText, app.ProductName);
                wm.Url = "http://www.pdf-vendor.example/";
                wm.Stroke = true;
                wm.LineWeight = 3;
                wm.SerifFont = false;
                wm.Background = false;
            }
            return wm;
        }

        public void UpdateStatus()
        {
            // This guard comes before the thread check, so a call from any thread is dropped while
            // a refresh is running.
            if( inStatusUpdate > 0 )
                return;

            // Controls may only be touched on the form's thread. Calls from the timer or watcher
            // threads are posted with BeginInvoke, and this method returns without waiting for the
            // refresh.
            if( form.InvokeRequired )
            {
                form.BeginInvoke(new MethodUpdateStatus(UpdateStatus));
                return;
            }           
            inStatusUpdate++;
            string statusText = string.Empty;
            // Entry 0 supplies the overall job count and start time. Entries 1 onward are shown
            // one per row of the worker list.
            ReadOnlyCollection<WorkerStatistics> workerStatistics = jobProcessor.GetStatistics();
            if( workerStatistics.Count > 0 )
            {
                TimeSpan elapsed = DateTime.Now - workerStatistics[0].CurrentStartTime;
                string elapsedText = GetElapsedTimeString(elapsed);
                statusText += "   " + string.Format( SharedResources.ProcessedXJobsInY, workerStatistics[0].JobsProcessed, elapsedText );
                // For example, 30 jobs in 12 minutes gives 2.5 per minute. Requiring a nonzero
                // count and elapsed time keeps an infinite or undefined rate out of the text and
                // the graph.
                if( workerStatistics[0].JobsProcessed > 0 && elapsed.TotalMinutes > 0 )
                {
                    double jobsperminute = workerStatistics[0].JobsProcessed / elapsed.TotalMinutes;
                    statusText += " " + string.Format( SharedResources.XJobsPerMinute, jobsperminute.ToString("F1") );
                    // The timer thread reads JobsPerMinute under the same lock.
                    lock( this )
                        JobsPerMinute = jobsperminute;
                }
            }
            form.QueueLengthField.Text = statusText;
            if( workerStatistics.Count > 1 )
            {
                // The list grows to one row per worker but is never shortened; unused rows are
                // blanked further down instead.
                while( form.listViewStatistics.Items.Count < workerStatistics.Count - 1 )
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = string.Empty;
                    item.SubItems.Add( string.Empty );
                    form.listViewStatistics.Items.Add( item );
                }
                // Active workers are packed into the top rows in order, so the row index can trail
                // i. With workers 1 and 3 active, rows 0 and 1 show them and row 2 is blanked by
                // the next loop.
                int currentItem = 0;
                for( int i = 1; i < workerStatistics.Count; i++ )
                {
                    WorkerStatistics stats = workerStatistics[ i ];
                    ListViewItem item = form.listViewStatistics.Items[ currentItem ];
                    if( stats.Active )
                    {
                        item.Text = Path.GetFileName(stats.CurrentPath);
                        TimeSpan elapsed = DateTime.Now - stats.CurrentStartTime;
                        string elapsedText = GetElapsedTimeString(elapsed);
                        item.SubItems[1].Text = elapsedText;
                        currentItem++;
                    }
                }
                for( ; currentItem < workerStatistics.Count - 1; currentItem++ )
                {
                    ListViewItem item = form.listViewStatistics.Items[ currentItem ];
                    item.Text = string.Empty;
                    item.SubItems[1].Text = string.Empty;
                }
            }
            // UpdateUI is called only while the queue is Running.
            if(Running)
                form.UpdateUI(null);
            // A new one-second timer is created only when none is running and the queue has not
            // been closed, so a late call after Close starts no refresh.
            if( !closed && (updateTimer == null || !updateTimer.Enabled) )
            {
                updateTimer = new System.Timers.Timer();
                // AutoReset keeps its default of true, so the timer fires every second and stays
                // Enabled, and later calls therefore create no second timer.
                updateTimer.Interval = 1000;
                updateTimer.Elapsed += new ElapsedEventHandler(updateTimer_Elapsed);
                updateTimer.Enabled = true;
            }
            inStatusUpdate--;
        }           

        internal double JobsPerMinute { get; set; }

        /// <summary>
        /// Runs on a thread-pool thread. UpdateStatus only posts the refresh to the UI thread, so
        /// the rate read here may still be the one from the previous refresh. The graph receives
        /// one value per second.
        /// </summary>
        void updateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            UpdateStatus();
            double jobsPerMinute = 0;
            lock( this )
                jobsPerMinute = JobsPerMinute;
            form.StatsGraph.Push(jobsPerMinute);
        }

        /// <summary>
        /// Zeroes the rate fed to the graph and the processor's counters, then refreshes so the
        /// display starts again from zero.
        /// </summary>
        public void ResetStatistics()
        {
            JobsPerMinute = 0;
            jobProcessor.ResetStatistics();  
            UpdateStatus();
        }

        /// <summary>
        /// closed is set before the timer is disposed, so an UpdateStatus call already in flight
        /// cannot start a new timer. Busy jobs are killed before the processor is closed.
        /// </summary>
        public void Close()
        {
            closed = true;
            if( updateTimer != null )
            {
                updateTimer.Close();
                updateTimer = null;
            }
            if( jobProcessor.IsBusy() )
                jobProcessor.Kill();
            jobProcessor.Close();
        }

        /// <summary>
        /// Canceled or killed jobs are only logged. Their source file stays in place, so the next
        /// Run submits it again. A succeeded job goes to the output path, and any other status goes
        /// to the error path. The envelope is disposed after routing.
        /// </summary>
        void jobProcessor_JobCompletedEvent(object sender, JobCompletedEventArgs e)
        {
            if( e.JobEnvelope != null )
            {
                Logging.Instance.WriteLine( "Processing JobCompletedEvent\t" + e.JobEnvelope.Name + "\t" + e.JobEnvelope.Status + "\t" + e.JobEnvelope.SourcePath );
                switch( e.JobEnvelope.Status )
                {
                    case JobStatus.Canceled:
                    case JobStatus.Killed:
                        Logging.Instance.WriteLine("Processed Cancelled\t" + e.JobEnvelope.Name + "\t" + e.JobEnvelope.SourcePath);
                        break;	
                    case JobStatus.Succeeded:
                        ProcessToOutput( e.JobEnvelope );
                        UpdateStatus();
                        break;
                    default:
                        ProcessToError( e.JobEnvelope );
                        UpdateStatus();
                        break;
                }                    
                e.JobEnvelope.Dispose();
            }
        }

        /// <summary>
        /// The relative subfolder is found by cutting SourceFolder's text off the source's
        /// directory. For example, with SourceFolder C:\in and source C:\in\a\b\x.pdf, the cut
        /// leaves \a\b, dropping the separator gives a\b, and the copy goes to ErrorFolder\a\b. A
        /// file directly in SourceFolder leaves an empty subDir and goes to ErrorFolder itself.
        /// </summary>
        void ProcessToError(JobEnvelope jobEnvelope)
        {
            string errDir = processModel.ErrorFolder;
            string source = jobEnvelope.SourcePath;
            string srcDir = processModel.SourceFolder;
            string subDir = Path.GetDirectoryName(source);
            subDir = subDir.Substring(srcDir.Length);
            if( subDir.Length > 0 )
            {
                subDir = subDir.Substring(1);
                errDir = Path.Combine(errDir, subDir);	
				srcDir = Path.Combine( srcDir, subDir );
                if (!Directory.Exists(errDir))
                    Directory.CreateDirectory(errDir);                
            }
            //write log file
            string errorFile = Path.Combine(errDir, Path.GetFileName(jobEnvelope.SourcePath));
            //try log+source+output            
            File.Copy(jobEnvelope.SourcePath, errorFile, true);
            // The copy overwrites any earlier one. Resetting attributes to Normal clears
            // read-only, so a later overwrite of this file succeeds.
            File.SetAttributes(errorFile, FileAttributes.Normal);
            // Status and Message are written, separated by a tab, into a .log file named after the
            // source, so x.pdf gets x.log.
            string logText = jobEnvelope.Status.ToString() + "\t" +
                jobEnvelope.Message.ToString();
            errorFile = Path.ChangeExtension(errorFile, ".log");
            File.WriteAllText(errorFile, logText);
            // Each output is named after the source with the output's own extension, so x.pdf with
            // output y.docx becomes x.docx. Two outputs with the same extension overwrite each
            // other.
            foreach( string outputPath in jobEnvelope.OutputPaths )
            {
                string errPath = Path.Combine(errDir, Path.GetFileName(jobEnvelope.SourcePath));
                errPath = Path.ChangeExtension(errPath, Path.GetExtension(outputPath));                
                File.Copy(outputPath, errPath, true);
                File.SetAttributes(errPath, FileAttributes.Normal);
            }
            {
                // The source is deleted only after every copy above has succeeded. An exception
                // from an earlier step leaves it in place.
                string srcPath = Path.Combine(srcDir, Path.GetFileName(jobEnvelope.SourcePath));
                if (File.Exists(srcPath))
                {
                    File.SetAttributes(srcPath, FileAttributes.Normal);
                    SolidFramework.Plumbing.Utilities.FileDelete(srcPath);
                }
                Logging.Instance.WriteLine("Processed Error\t" + jobEnvelope.Name + "\t" + jobEnvelope.Status.ToString() + "\t" + jobEnvelope.Message + "\t" + jobEnvelope.SourcePath);
            }
        }

        /// <summary>
        /// The as-casts give null for other envelope types, so each check below applies only to its
        /// own kind. For a validation job, any PdfAStatus other than NoConversion sends the results
        /// to ErrorFolder and logs them as "Error", even though the job succeeded.
        /// </summary>
        void ProcessToOutput(JobEnvelope jobEnvelope)
        {
            ValidatePdfAJobEnvelope pdfaEnvelope = jobEnvelope as ValidatePdfAJobEnvelope;
            ToPdfAJobEnvelope toPdfaEnvelope = jobEnvelope as ToPdfAJobEnvelope;
            ToSearchablePdfAJobEnvelope toSearchableEnvelope = jobEnvelope as ToSearchablePdfAJobEnvelope;

            string outDir = processModel.OutputFolder;
            string srcDir = processModel.SourceFolder;
            string source = jobEnvelope.SourcePath;
            string resultsName = "Output";
            if( pdfaEnvelope != null && pdfaEnvelope.PdfAStatus != PdfAConversionStatus.NoConversion )
            {
                outDir = processModel.ErrorFolder;
                resultsName = "Error";
            }
                         
            string subDir = Path.GetDirectoryName(source);
            subDir = subDir.Substring(srcDir.Length);
            if( subDir.Length > 0 )
            {
                subDir = subDir.Substring(1);
                outDir = Path.Combine(outDir, subDir);
                srcDir = Path.Combine(srcDir, subDir);
                if (!Directory.Exists(outDir))
                    Directory.CreateDirectory(outDir);
            }
            // The tab-prefixed status is added to the log line. If more than one cast matched, the
            // later assignment wins.
            string pdfaStatus = string.Empty;
            if( pdfaEnvelope != null )
                pdfaStatus = "\t" + pdfaEnvelope.PdfAStatus.ToString();
            if( toPdfaEnvelope != null )
                pdfaStatus = "\t" + toPdfaEnvelope.PdfAStatus.ToString();
            if( toSearchableEnvelope != null )
                pdfaStatus = "\t" + toSearchableEnvelope.PdfAStatus.ToString();
            // Validation jobs also copy the checked source file itself into the target folder,
            // next to the outputs.
            if( pdfaEnvelope != null )
            {
                string outPath = Path.Combine(outDir, Path.GetFileName(jobEnvelope.SourcePath));
                File.Copy(jobEnvelope.SourcePath, outPath, true);
                File.SetAttributes(outPath, FileAttributes.Normal);
            }
            foreach( string outputPath in jobEnvelope.OutputPaths )
            {
                string ext = Path.GetExtension(outputPath);
                // An .xml output is skipped only when the job succeeded and the status is
                // NoConversion for a validation envelope, or NoConversion or NotValid for a
                // conversion envelope; otherwise it is copied like any other output. The extension
                // test is case-sensitive, so ".XML" is always copied.
                if( ext == ".xml" && jobEnvelope.Status == JobStatus.Succeeded &&
                    (pdfaEnvelope == null || pdfaEnvelope.PdfAStatus == PdfAConversionStatus.NoConversion) &&
                    (toPdfaEnvelope == null || toPdfaEnvelope.PdfAStatus == PdfAConversionStatus.NoConversion || toPdfaEnvelope.PdfAStatus == PdfAConversionStatus.NotValid) &&
                    (toSearchableEnvelope == null || toSearchableEnvelope.PdfAStatus == PdfAConversionStatus.NoConversion || toSearchableEnvelope.PdfAStatus == PdfAConversionStatus.NotValid )
                    )
                    continue;
                // Outputs are named after the source with the output's extension, as in
                // ProcessToError.
                string outPath = Path.Combine(outDir, Path.GetFileName(jobEnvelope.SourcePath));
                outPath = Path.ChangeExtension(outPath, Path.GetExtension(outputPath));
                File.Copy(outputPath, outPath, true);
                File.SetAttributes(outPath, FileAttributes.Normal);
            }
            {
                string srcPath = Path.Combine(srcDir, Path.GetFileName(jobEnvelope.SourcePath));
                if( File.Exists(srcPath)  )
                {
                    File.SetAttributes(srcPath, FileAttributes.Normal);
                    SolidFramework.Plumbing.Utilities.FileDelete(srcPath);
                }
                Logging.Instance.WriteLine("Processed " + resultsName + "\t" + jobEnvelope.Name + "\t" + jobEnvelope.Status.ToString() + pdfaStatus + "\t" + jobEnvelope.SourcePath);                
            }
        }

        public bool Running { get; set; }

        /// <summary>
        /// Opening with FileShare.None fails while any other handle is open, so an exclusive open
        /// and a nonzero length are taken as a sign that the writer has finished. Any exception,
        /// including a missing file, gives false.
        /// </summary>
        public static bool IsFileReady(string path)
        {
            try
            {
                using( var inputStream = File.Open( path, FileMode.Open, FileAccess.Read, FileShare.None) )
                {                            
                    if( inputStream.Length > 0 )
                        return true;
                    else
                    return false;
                }                
            }
            catch( Exception)
            {
                return false;
            }
        }
        
        public void SubmitJob( string path )
        {
            // Blocks the calling thread until the file is ready. A file that is gone, or still
            // locked or empty after ten seconds, is not submitted and stays for the next Run.
            DateTime giveUp = DateTime.Now.AddSeconds( 10 );
            while( !IsFileReady( path ) )
            {
                if( !File.Exists( path ) || DateTime.Now > giveUp )
                    return;
                Thread.Sleep( 10 );
            }
            JobEnvelope envelope = null;
            // Each ProcessType builds its own envelope type and copies only the settings that type
            // uses.
            switch( processModel.ProcessType )
            {
                case ProcessType.ValidatePDFA:                    
                    ValidatePdfAJobEnvelope valEnvelope = new ValidatePdfAJobEnvelope();
                    valEnvelope.VerifyOnly = processModel.VerifyOnly;
                    envelope = valEnvelope;
                    break;
                case ProcessType.SearchablePDF:
                    ToSearchablePdfJobEnvelope searEnvelope = new ToSearchablePdfJobEnvelope();
                    searEnvelope.OcrLanguage = processModel.OCRLanguage;
                    // OptimizeSize selects LZW compression for OCR images; otherwise images are
                    // left uncompressed.
                    searEnvelope.OcrImageCompression = this.processModel.OptimizeSize ? 
                        SolidFramework.Imaging.Plumbing.ImageCompression.LZW : 
                        SolidFramework.Imaging.Plumbing.ImageCompression.None;
                    envelope = searEnvelope;
                    break;
                case ProcessType.ConvertToPDFA:
                    // PDFASearchable chooses the OCR variant of PDF/A conversion. Both variants
                    // take ValidationMode and the text watermark, which is null when VerifyUser
                    // succeeds.
                    if( processModel.PDFASearchable )
                    {
                        ToSearchablePdfAJobEnvelope pdfASearEnvelope = new ToSearchablePdfAJobEnvelope();
                        pdfASearEnvelope.OcrLanguage = processModel.OCRLanguage;
                        pdfASearEnvelope.ValidationMode = processModel.PDFACompliance;
                        pdfASearEnvelope.OcrImageCompression = this.processModel.OptimizeSize ? 
                            SolidFramework.Imaging.Plumbing.ImageCompression.LZW : 
                            SolidFramework.Imaging.Plumbing.ImageCompression.None;
                        pdfASearEnvelope.TextWatermark = GetTrialTextWatermark(); 
                        envelope = pdfASearEnvelope;
                    }
                    else
                    {
                        ToPdfAJobEnvelope pdfAEnvelope = new ToPdfAJobEnvelope();
                        pdfAEnvelope.ValidationMode = processModel.PDFACompliance;
                        pdfAEnvelope.TextWatermark = GetTrialTextWatermark();
                        envelope = pdfAEnvelope;
                    }                    
                    break;
                case ProcessType.ExtractText:
                    ToTextJobEnvelope textEnvelope = new ToTextJobEnvelope(); 
                    textEnvelope.OcrLanguage = processModel.OCRLanguage;
                    envelope = textEnvelope;
                    break;
                case ProcessType.ConvertToWord:
                    PdfToWordJobEnvelope wordEnvelope = new PdfToWordJobEnvelope();
                    wordEnvelope.OcrLanguage = processModel.OCRLanguage;
                    wordEnvelope.ReconstructionMode = processModel.ReconstructionMode;
                    // Null unless the constructor wrote the watermark PNG.
                    wordEnvelope.ImageWatermarkPath = imageWatermarkPath;
                    envelope = wordEnvelope;
                    break;                
            }            
            envelope.SourcePath = path;            
            jobProcessor.SubmitJob( envelope );
            Logging.Instance.WriteLine("Submit Job\t" + envelope.Name + "\t" + path  );            
        }
                
        /// <summary>
        /// Existing files are submitted before any watcher exists, and SubmitJob can block up to
        /// ten seconds per file. A file created after the listing but before the watchers are
        /// enabled is not submitted until the next Run.
        /// </summary>
        public void Run()
        {
            Running = true;
            Logging.Instance.WriteLine("Run Process\t" + processModel.Path.ToString() );
            Logging.Instance.WriteLine("Option ProcessType\t" + processModel.ProcessType.ToString() );
            Logging.Instance.WriteLine("Option PDFACompliance\t" + processModel.PDFACompliance.ToString() );
            Logging.Instance.WriteLine("Option OptimizeSize\t" + processModel.OptimizeSize );
            Logging.Instance.WriteLine("Option PDFASearchable\t" + processModel.PDFASearchable );
            Logging.Instance.WriteLine("Option VerifyOnly\t" + processModel.VerifyOnly );
            Logging.Instance.WriteLine("Option OCRLanguage\t" + processModel.OCRLanguage );
            Logging.Instance.WriteLine("Option SourceFolder\t" + processModel.SourceFolder );
            Logging.Instance.WriteLine("Option OutputFolder\t" + processModel.OutputFolder );
            Logging.Instance.WriteLine("Option ErrorFolder\t" + processModel.ErrorFolder );

            string[] files = Directory.GetFiles(processModel.SourceFolder, "*.*", SearchOption.AllDirectories);
            foreach (string file in files)
            {
                SubmitJob(file);
            }   
            // The list is replaced rather than cleared. Each watcher covers one folder without
            // subfolders, because IncludeSubdirectories keeps its default of false, which is why
            // every subfolder gets its own watcher.
            lock( watchers ) 
            {               
                watchers = new List<FileSystemWatcher>();
                FileSystemWatcher watcher = new FileSystemWatcher();
                watcher.Path = processModel.SourceFolder;
                watcher.Created += new FileSystemEventHandler(watcher_Created);
                watchers.Add( watcher );
                string[] folders = Directory.GetDirectories(processModel.SourceFolder, "*.*", SearchOption.AllDirectories);
                foreach (string folder in folders)
                {                        
                    watcher = new FileSystemWatcher();
                    watcher.Path = folder;
                    watcher.Created += new FileSystemEventHandler(watcher_Created);
                    watchers.Add( watcher );
                }
            }
            // Watchers are enabled in a second pass, so every folder already has its watcher
            // before any Created event can arrive.
            lock( watchers )
            {
                foreach (FileSystemWatcher watcher2 in  watchers)
                {
                    watcher2.EnableRaisingEvents = true;
                }
            }
            form.labelFileWatcherStatus.Text = SharedResources.ProcessRunning;
            Logging.Instance.WriteLine(SharedResources.RunningProcess + "\t" + processModel.Path.ToString());
        }

        /// <summary>
        /// Unhooks and disposes every watcher, drops queued jobs that have not started and blocks
        /// until running jobs finish. Their completion handler still moves their results.
        /// </summary>
        public void Stop()
        {
            Logging.Instance.WriteLine(SharedResources.StoppingProcess + "\t" + processModel.Path.ToString());
            Running = false;
            lock( watchers )
            {
                foreach( FileSystemWatcher watcher in watchers )
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Created -= new FileSystemEventHandler(watcher_Created);
                    watcher.Dispose();
                }
                watchers.Clear();
            }
            jobProcessor.ClearRemainingQueue();
            jobProcessor.WaitTillComplete();
            form.labelFileWatcherStatus.Text = SharedResources.ProcessPaused;            
            Logging.Instance.WriteLine(SharedResources.StoppedProcess + "\t" + processModel.Path.ToString());
        }

        /// <summary>
        /// Runs on a watcher thread, so SubmitJob's wait blocks that thread rather than the form.
        /// </summary>
        void watcher_Created(object sender, FileSystemEventArgs e)
        {
            if( e.ChangeType == WatcherChangeTypes.Created )
            {
                string path = e.FullPath;                
                // A path containing this fixed name is ignored and never submitted.
                if( path.Contains( "testfile42random424242.4242" ) )
                    return;
                // A new subfolder gets its own watcher. Files already in it, such as those of a
                // folder moved in, are submitted as Run does; files created in between are seen
                // by neither step.
                if (Directory.Exists(path))
                {
                    string[] files = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
                    lock (watchers)
                    {
                        FileSystemWatcher watcher = new FileSystemWatcher();
                        watcher.Path = path;
                        watcher.Created += new FileSystemEventHandler(watcher_Created);
                        watcher.EnableRaisingEvents = true;
                        watchers.Add(watcher);
                    }
                    foreach (string file in files)
                    {
                        SubmitJob(file);
                    }
                    UpdateStatus();
                }
                else
                {
                    // The new file's attributes are reset to Normal before SubmitJob waits for it
                    // to be free.
                    File.SetAttributes(path, FileAttributes.Normal);
                    SubmitJob(path);
                    UpdateStatus();
                }
            }
        }
    }
}
