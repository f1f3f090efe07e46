/*
 * Shows a wait animation over WinForms controls while work runs, keeping at most one overlay per
 * parent control and counting how many callers asked for it. Start calls create and add the
 * overlay on first use, then only raise its count. End calls lower the count and remove and
 * dispose the overlay once the count reaches zero, or at once when forced. The parameterless forms
 * and every End overload act on the application's principal view, so Start and End calls are meant
 * to pair up on the same controls.
 */
using Galrovik.UI.MVC;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Selsato.Analise.Views {
    public class LoadingManager {
        static LoadingManager SCurrent;
        /// <summary>
        /// Creates the shared instance on first access and returns the same one afterwards.
        /// </summary>
        public static LoadingManager Current {
            get {
                if (SCurrent == null) {
                    SCurrent = new LoadingManager();
                }
                return SCurrent;
            }
        }

        public LoadingManager() {

        }
        /// <summary>
        /// Maps each parent control to its single overlay; an entry lives only while its count is
        /// above zero.
        /// </summary>
        private Dictionary<Control, WaitControl> ControlsLoading = new Dictionary<Control, WaitControl>();

        /// <summary>
        /// Locking gives a filling overlay at Opacity 20 that covers the whole parent; otherwise
        /// the panel sizes itself to its picture at Opacity 100.
        /// </summary>
        private WaitControl CreateLoadingPanel(Position position, bool lockParent) {
            WaitControl wc = new WaitControl(position);
            if (lockParent) {
                wc.Opacity = 20;
                wc.Dock = DockStyle.Fill;
            } else {
                wc.Opacity = 100;
                wc.AutoSize = true;
                wc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            }
            return wc;
        }

        private enum Position {
            TopLeft,
            Center,
        }

        private void DoStart(Control parentControl, bool parentLock, Position position) {
            WaitControl wc;
            // Only the first Start for a control picks lock mode and image position; later calls
            // reuse that overlay whatever mode they ask for.
            if (!ControlsLoading.ContainsKey(parentControl)) {
                wc = CreateLoadingPanel(position, parentLock);
                parentControl.Controls.Add(wc);
                // Raises the overlay above the parent's existing children so it is drawn over
                // them.
                wc.BringToFront();
                ControlsLoading.Add(parentControl, wc);
            } else {
                wc = ControlsLoading[parentControl];
            }
            wc.ReferencesCount++;
        }

        public void Start(Control parentControl) {
            DoStart(parentControl, false, Position.TopLeft);
        }

        public void StartLocking(Control parentControl) {
            DoStart(parentControl, true, Position.Center);
        }
        public void Start() {
            DoStart((Control)PrincipalController.Current.PrincipalView, true, Position.Center);
        }

        /// <summary>
        /// A control without an overlay is ignored, so surplus End calls do nothing; with force the
        /// overlay goes even if other callers still count on it.
        /// </summary>
        void DoEnd(Control parentControl, bool force) {
            if (ControlsLoading.ContainsKey(parentControl)) {
                var wc = ControlsLoading[parentControl];
                wc.ReferencesCount--;
                if (wc.ReferencesCount == 0 | force) {
                    parentControl.Controls.Remove(wc);
                    ControlsLoading.Remove(parentControl);
                    wc.Dispose();
                }
            }
        }
        /// <summary>
        /// Also ends the principal view's overlay, which balances a Start() made alongside
        /// Start(control).
        /// </summary>
        public void End(Control parentControl) {
            DoEnd((Control)PrincipalController.Current.PrincipalView, false);
            DoEnd(parentControl, false);
        }

        public void End() {
            DoEnd((Control)PrincipalController.Current.PrincipalView, false);

        }

        /// <summary>
        /// Only the principal view's overlay is forced; the given control's overlay just loses one
        /// reference.
        /// </summary>
        public void ForceEnd(Control parentControl) {
            DoEnd((Control)PrincipalController.Current.PrincipalView, true);
            DoEnd(parentControl, false);
        }
        public void ForceEnd() {
            DoEnd((Control)PrincipalController.Current.PrincipalView, true);
        }

        private class WaitControl : TransparentPanel {
            Position _imagePosition;
            internal int ReferencesCount { get; set; }
            public WaitControl(Position imagePosition) {

                Opacity = 20;
                this._imagePosition = imagePosition;
                var pb = new PictureBox();
                this.Controls.Add(pb);
                pb.Image = Selsato.Analise.Properties.Resources.wait_2;
                pb.SizeMode = PictureBoxSizeMode.StretchImage;
                // Disposing the overlay disposes the picture box, which lets go of its image
                // without disposing it.
                var imagem = pb.Image;
                Disposed += (s, e) => imagem.Dispose();
                pb.Size = new System.Drawing.Size(100, 70);
                // TopLeft pins the image at 5,5; otherwise it is recentred on each resize, e.g. a
                // 300x200 overlay puts the 100x70 image at left 100, top 65.
                if (imagePosition == Position.TopLeft) {
                    pb.Location = new Point(5, 5);
                } else {
                    Resize += (s, e) => {
                        pb.Left = (Width - pb.Width) / 2;
                        pb.Top = (this.Height - pb.Height) / 2;
                    };
                }
            }
        }

    }

}
