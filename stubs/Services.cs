// Stand-in for the vendor's PDF engine (SolidFramework): its job processor and job envelopes. The
// processor is real (a queue, worker threads, statistics and completion events); the conversions are
// plain: they do no real PDF/A conversion or OCR, but derive every result from the source file.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using SolidFramework.Conversion;
using SolidFramework.Converters.Plumbing;
using SolidFramework.Imaging.Plumbing;
using SolidFramework.Plumbing;
using SolidFramework.Services.Plumbing;

namespace SolidFramework.Services
{
    public class JobCompletedEventArgs : EventArgs
    {
        public JobCompletedEventArgs(JobEnvelope jobEnvelope)
        {
            JobEnvelope = jobEnvelope;
        }

        public JobEnvelope JobEnvelope { get; private set; }
    }

    /// <summary>
    /// Entry 0 of JobProcessor.GetStatistics covers the whole processor, the others one worker each.
    /// </summary>
    public class WorkerStatistics
    {
        public bool Active { get; internal set; }
        public string CurrentPath { get; internal set; }
        public DateTime CurrentStartTime { get; internal set; }
        public int JobsProcessed { get; internal set; }

        internal WorkerStatistics Copy()
        {
            return (WorkerStatistics)MemberwiseClone();
        }
    }

    /// <summary>
    /// Runs the submitted envelopes first-in first-out on a few worker threads and raises
    /// JobCompletedEvent on the worker for each. A worker counts as active until its event returns.
    /// </summary>
    public class JobProcessor
    {
        readonly Queue<JobEnvelope> queue = new Queue<JobEnvelope>();
        readonly WorkerStatistics total = new WorkerStatistics();
        readonly List<WorkerStatistics> workers = new List<WorkerStatistics>();
        bool closed;
        bool killed;

        public event EventHandler<JobCompletedEventArgs> JobCompletedEvent;

        public JobProcessor()
        {
            total.CurrentStartTime = DateTime.Now;
            for (int i = 0; i < Math.Max(2, Environment.ProcessorCount); i++)
            {
                WorkerStatistics worker = new WorkerStatistics();
                workers.Add(worker);
                Thread thread = new Thread(() => Work(worker));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public void SubmitJob(JobEnvelope envelope)
        {
            lock (queue)
            {
                queue.Enqueue(envelope);
                Monitor.PulseAll(queue);
            }
        }

        void Work(WorkerStatistics worker)
        {
            while (true)
            {
                JobEnvelope envelope;
                lock (queue)
                {
                    while (queue.Count == 0 && !closed)
                    {
                        Monitor.Wait(queue);
                    }
                    if (closed)
                    {
                        return;
                    }
                    envelope = queue.Dequeue();
                    worker.Active = true;
                    worker.CurrentPath = envelope.SourcePath;
                    worker.CurrentStartTime = DateTime.Now;
                }
                envelope.Run();
                lock (queue)
                {
                    if (killed)
                    {
                        envelope.Status = JobStatus.Killed;
                    }
                    total.JobsProcessed++;
                }
                EventHandler<JobCompletedEventArgs> handler = JobCompletedEvent;
                if (handler != null)
                {
                    handler(this, new JobCompletedEventArgs(envelope));
                }
                lock (queue)
                {
                    worker.Active = false;
                    Monitor.PulseAll(queue);
                }
            }
        }

        public ReadOnlyCollection<WorkerStatistics> GetStatistics()
        {
            lock (queue)
            {
                List<WorkerStatistics> statistics = new List<WorkerStatistics>();
                statistics.Add(total.Copy());
                foreach (WorkerStatistics worker in workers)
                {
                    statistics.Add(worker.Copy());
                }
                return statistics.AsReadOnly();
            }
        }

        public void ResetStatistics()
        {
            lock (queue)
            {
                total.JobsProcessed = 0;
                total.CurrentStartTime = DateTime.Now;
            }
        }

        public bool IsBusy()
        {
            lock (queue)
            {
                return queue.Count > 0 || workers.Exists(w => w.Active);
            }
        }

        /// <summary>
        /// Drops the jobs that no worker has started; they raise no event.
        /// </summary>
        public void ClearRemainingQueue()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }

        /// <summary>
        /// Waits until no worker is running a job.
        /// </summary>
        public void WaitTillComplete()
        {
            lock (queue)
            {
                while (workers.Exists(w => w.Active))
                {
                    Monitor.Wait(queue);
                }
            }
        }

        /// <summary>
        /// Drops the queue; the jobs still running end with the status Killed.
        /// </summary>
        public void Kill()
        {
            lock (queue)
            {
                killed = true;
                queue.Clear();
            }
            WaitTillComplete();
            killed = false;
        }

        public void Close()
        {
            lock (queue)
            {
                closed = true;
                Monitor.PulseAll(queue);
            }
        }
    }
}

namespace SolidFramework.Services.Plumbing
{
    public enum JobStatus
    {
        Succeeded,
        Failed,
        Canceled,
        Killed
    }

    /// <summary>
    /// One job: the source it reads, the files it wrote in a folder of its own, and how it ended.
    /// </summary>
    public abstract class JobEnvelope : IDisposable
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        string folder;

        protected JobEnvelope()
        {
            Message = string.Empty;
            OutputPaths = new List<string>();
        }

        public string Name
        {
            get { return GetType().Name.Replace("JobEnvelope", string.Empty); }
        }

        public string SourcePath { get; set; }
        public JobStatus Status { get; internal set; }
        public string Message { get; internal set; }
        public List<string> OutputPaths { get; private set; }

        internal void Run()
        {
            try
            {
                // Latin-1 keeps each byte of the file as one character.
                string pdf = Latin1.GetString(File.ReadAllBytes(SourcePath));
                int header = pdf.IndexOf("%PDF-", StringComparison.Ordinal);
                if (header < 0 || header > 1024)
                {
                    throw new InvalidDataException(Path.GetFileName(SourcePath) + " is not a PDF document: it has no %PDF- header.");
                }
                Convert(pdf);
                Status = JobStatus.Succeeded;
            }
            catch (Exception e)
            {
                Status = JobStatus.Failed;
                Message = e.Message;
            }
        }

        protected abstract void Convert(string pdf);

        /// <summary>
        /// A PDF/A file names its conformance in its XMP metadata.
        /// </summary>
        protected static PdfAConversionStatus DeclaredStatus(string pdf, PdfAConversionStatus otherwise)
        {
            return pdf.Contains("pdfaid:part") ? PdfAConversionStatus.NoConversion : otherwise;
        }

        protected void Write(string extension, string content, Encoding encoding)
        {
            if (folder == null)
            {
                folder = Path.Combine(Path.GetTempPath(), "SolidFramework", Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
            }
            string path = Path.Combine(folder, Path.GetFileNameWithoutExtension(SourcePath) + extension);
            File.WriteAllText(path, content, encoding);
            OutputPaths.Add(path);
        }

        protected void WritePdf(string pdf)
        {
            Write(".pdf", pdf, Latin1);
        }

        /// <summary>
        /// Writes the .xml report: the source, each option the job received and the findings.
        /// </summary>
        protected void WriteReport(params object[] findings)
        {
            XElement report = new XElement("Report", new XElement("Source", SourcePath));
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                if (property.DeclaringType != typeof(JobEnvelope))
                {
                    report.Add(new XElement(property.Name, System.Convert.ToString(property.GetValue(this, null))));
                }
            }
            report.Add(findings);
            Write(".xml", report.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// The uncompressed literal strings of the PDF, one a line.
        /// </summary>
        protected static string ExtractText(string pdf)
        {
            pdf = Regex.Replace(pdf, @"/Filter[^>]*>>\s*stream.*?endstream", string.Empty, RegexOptions.Singleline);
            StringBuilder text = new StringBuilder();
            for (int i = pdf.IndexOf('('); i >= 0; i = pdf.IndexOf('(', i))
            {
                StringBuilder literal = new StringBuilder();
                for (int depth = 0; i < pdf.Length; i++)
                {
                    char c = pdf[i];
                    if (c == '\\' && i + 1 < pdf.Length)
                    {
                        c = pdf[++i];
                        literal.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c);
                    }
                    else if (c == '(' && depth++ == 0)
                    {
                        continue;
                    }
                    else if (c == ')' && --depth == 0)
                    {
                        break;
                    }
                    else
                    {
                        literal.Append(c);
                    }
                }
                text.AppendLine(literal.ToString());
            }
            return text.ToString();
        }

        /// <summary>
        /// Removes the files the job wrote.
        /// </summary>
        public void Dispose()
        {
            if (folder != null && Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }

    public class ValidatePdfAJobEnvelope : JobEnvelope
    {
        public bool VerifyOnly { get; set; }
        public PdfAConversionStatus PdfAStatus { get; private set; }

        protected override void Convert(string pdf)
        {
            PdfAStatus = DeclaredStatus(pdf, PdfAConversionStatus.NotValid);
            WriteReport(new XElement("Finding", PdfAStatus == PdfAConversionStatus.NoConversion ?
                "The metadata declares PDF/A conformance (pdfaid:part)." :
                "The metadata declares no PDF/A conformance (pdfaid:part)."));
        }
    }

    /// <summary>
    /// The output .pdf holds the source's content; the .xml report lists the options received.
    /// </summary>
    public abstract class PdfOutputJobEnvelope : JobEnvelope
    {
        internal PdfOutputJobEnvelope()
        {
        }

        public PdfAConversionStatus PdfAStatus { get; private set; }

        protected override void Convert(string pdf)
        {
            PdfAStatus = DeclaredStatus(pdf, PdfAConversionStatus.Success);
            WritePdf(pdf);
            WriteReport();
        }
    }

    public class ToSearchablePdfJobEnvelope : PdfOutputJobEnvelope
    {
        public string OcrLanguage { get; set; }
        public ImageCompression OcrImageCompression { get; set; }
    }

    public class ToPdfAJobEnvelope : PdfOutputJobEnvelope
    {
        public ValidationMode ValidationMode { get; set; }
        public TextWatermark TextWatermark { get; set; }
    }

    public class ToSearchablePdfAJobEnvelope : ToPdfAJobEnvelope
    {
        public string OcrLanguage { get; set; }
        public ImageCompression OcrImageCompression { get; set; }
    }

    public class ToTextJobEnvelope : JobEnvelope
    {
        public string OcrLanguage { get; set; }

        protected override void Convert(string pdf)
        {
            Write(".txt", ExtractText(pdf), Encoding.UTF8);
        }
    }

    /// <summary>
    /// The output .rtf holds the PDF's text, and the watermark image when one is given.
    /// </summary>
    public class PdfToWordJobEnvelope : JobEnvelope
    {
        public string OcrLanguage { get; set; }
        public ReconstructionMode ReconstructionMode { get; set; }
        public string ImageWatermarkPath { get; set; }

        protected override void Convert(string pdf)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 ");
            if (ImageWatermarkPath != null)
            {
                rtf.Append(@"{\pict\pngblip ").Append(BitConverter.ToString(File.ReadAllBytes(ImageWatermarkPath)).Replace("-", string.Empty)).Append(@"}\par ");
            }
            foreach (char c in ExtractText(pdf).Replace("\r", string.Empty))
            {
                rtf.Append(c == '\n' ? @"\par " : c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? @"\u" + (int)c + "?" : c.ToString());
            }
            Write(".rtf", rtf.Append("}").ToString(), Encoding.ASCII);
        }
    }
}
