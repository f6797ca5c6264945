using System;
using System.Threading;
using System.Windows.Forms;

namespace SyviDex.DeviceAuth
{
    /// <summary>
    /// Base of the card-download controls (ucDownloadCombine, ucDownloadFPReader): the label and
    /// progress bar of ucProcessbarBase, and the control's job (ProgressJob), run on a worker
    /// thread by StartJob. Errors caught along the job go to CommLibrary.ErrList.
    /// </summary>
    public abstract class ucDownloadBase : ClassLibraryGroup.DraromexUC.ucProcessbarBase
    {
        /// <summary>The control's download job.</summary>
        protected abstract void ProgressJob();

        /// <summary>Runs ProgressJob on a background thread; the caller may Join it.</summary>
        public Thread StartJob()
        {
            Thread t = new Thread(ProgressJob);
            t.IsBackground = true;
            t.Start();
            return t;
        }

        /// <summary>Moves the progress bar by iStep (a negative step of the whole range resets it), from any thread.</summary>
        protected void InvokeIncreaseProgressBar(int iStep)
        {
            ProgressBar pb = Controls["pbProcess"] as ProgressBar;
            if (pb == null) return;
            if (pb.InvokeRequired)
            {
                pb.BeginInvoke(new Action<int>(InvokeIncreaseProgressBar), iStep);
                return;
            }
            pb.Value = Math.Max(pb.Minimum, Math.Min(pb.Maximum, pb.Value + iStep));
        }
    }
}
