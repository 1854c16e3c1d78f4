/*
 * Paints two grey speech-bubble panels, dims the main window behind modal dialogs, shows message
 * boxes from any thread, builds the protection-mode scan summary, lets the header areas drag the
 * window and drives the tools drop-down menu. The dialog handlers here follow one pattern:
 * ShowOverlay before ShowDialog and HideOverlay after, so panelOverlay and its BackgroundImage are
 * state they share. HideOverlay disposes the bitmap that ShowOverlay created, so the two calls
 * must be paired in that order. ShowMessageBoxInternal checks panelOverlay.Visible so it never
 * stacks a second overlay on one a caller already showed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Reason.mpEngine.Utilities;

namespace ixraRa {
    internal partial class frmMain : frmBase {
        /// <summary>
        /// Draws a grey rounded box with a downward triangle under its horizontal centre, forming a
        /// bubble that points down. For a 200x100 panel, tmpCorners becomes (1,1,196,86) after
        /// Inflate and the box is (1,1,196,84). The triangle is (89,84), (99,97), (109,84).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panelScanWelcome_Paint( object sender , PaintEventArgs e ) {
            try {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // The 12-pixel cut from the height leaves room below the box for the triangle tip,
                // which sits 10 pixels under tmpCorners.Bottom.
                Rectangle tmpCorners = new Rectangle( 0 , 0 , panelScanWelcome.Width - 2 , panelScanWelcome.Height - 12 );
                tmpCorners.Inflate( -1 , -1 );
                Rectangle tmpContainer = new Rectangle( tmpCorners.X , tmpCorners.Y , panelScanWelcome.Width - 4 , panelScanWelcome.Height - 16 );
                // The path is outlined and then filled in the same colour, so the border and the
                // fill blend into one flat shape.
                using( GraphicsPath tmpPath = ( GraphicsPath )GraphicUtils.CreateRoundedPath( tmpContainer , 3 , GraphicUtils.Corners.All ) ) {
                    using( Pen tmpPen = new Pen( Color.FromArgb( 220 , 220 , 220 ) , -0.5f ) ) {
                        e.Graphics.DrawPath( tmpPen , tmpPath );
                    }
                    using( SolidBrush tmpBrush = new SolidBrush( Color.FromArgb( 220 , 220 , 220 ) ) ) {
                        e.Graphics.FillPath( tmpBrush , tmpPath );
                    }
                }
                // The triangle's base sits 3 pixels above tmpCorners.Bottom, which is inside the
                // box, so it joins the box without a visible seam.
                Point tmpCartL = new Point( tmpCorners.Left + tmpCorners.Width / 2 - 10 , tmpCorners.Bottom - 3 );
                Point tmpCart = new Point( tmpCorners.Left + tmpCorners.Width / 2 , tmpCorners.Bottom + 10 );
                Point tmpCartR = new Point( tmpCorners.Left + tmpCorners.Width / 2 + 10 , tmpCorners.Bottom - 3 );
                using( SolidBrush tmpBrush = new SolidBrush( Color.FromArgb( 220 , 220 , 220 ) ) ) {
                    e.Graphics.FillPolygon( tmpBrush , new Point[] { tmpCartL , tmpCart , tmpCartR } );
                }
                using( Pen tmpPen = new Pen( Color.FromArgb( 220 , 220 , 220 ) , -0.3f ) ) {
                    e.Graphics.DrawPolygon( tmpPen , new Point[] { tmpCartL , tmpCart , tmpCartR } );
                }
            }
            catch { }
        }
        /// <summary>
        /// Mirror image of panelScanWelcome_Paint: the box is moved down 14 pixels and the triangle
        /// points up from its top edge. For a 200x100 panel, tmpCorners is (1,1,196,96) and the box
        /// is (1,15,194,82). The triangle is (89,15), (99,1), (109,15), with its base on the box's
        /// top edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panelLoadStatusTwoError_Paint( object sender , PaintEventArgs e ) {
            try {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                Rectangle tmpCorners = new Rectangle( 0 , 0 , panelLoadStatusTwoError.Width - 2 , panelLoadStatusTwoError.Height - 2 );
                tmpCorners.Inflate( -1 , -1 );
                Rectangle tmpContainer = new Rectangle( tmpCorners.X , tmpCorners.Y + 14 , panelLoadStatusTwoError.Width - 6 , panelLoadStatusTwoError.Height - 18 );
                using( GraphicsPath tmpPath = ( GraphicsPath )GraphicUtils.CreateRoundedPath( tmpContainer , 3 , GraphicUtils.Corners.All ) ) {
                    using( Pen tmpPen = new Pen( Color.FromArgb( 220 , 220 , 220 ) , -0.5f ) ) {
                        e.Graphics.DrawPath( tmpPen , tmpPath );
                    }
                    using( SolidBrush tmpBrush = new SolidBrush( Color.FromArgb( 220 , 220 , 220 ) ) ) {
                        e.Graphics.FillPath( tmpBrush , tmpPath );
                    }
                }
                Point tmpCartL = new Point( tmpCorners.Left + tmpCorners.Width / 2 - 10 , tmpCorners.Top + 14 );
                Point tmpCart = new Point( tmpCorners.Left + tmpCorners.Width / 2 , tmpCorners.Top );
                Point tmpCartR = new Point( tmpCorners.Left + tmpCorners.Width / 2 + 10 , tmpCorners.Top + 14 );
                using( SolidBrush tmpBrush = new SolidBrush( Color.FromArgb( 220 , 220 , 220 ) ) ) {
                    e.Graphics.FillPolygon( tmpBrush , new Point[] { tmpCartL , tmpCart , tmpCartR } );
                }
                using( Pen tmpPen = new Pen( Color.FromArgb( 220 , 220 , 220 ) , -0.3f ) ) {
                    e.Graphics.DrawPolygon( tmpPen , new Point[] { tmpCartL , tmpCart , tmpCartR } );
                }
            }
            catch { }
        }
        /// <summary>
        /// Shows the About dialog over the dimmed overlay; any exception is written to ErrorLog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuItemHelp_About_Click( object sender , EventArgs e ) {
            try {
                ShowOverlay();
                using( frmAbout tmpForm = new frmAbout() ) {
                    tmpForm.ShowDialog( this );
                }
                HideOverlay();
            }
            catch( Exception exc ) {
                ErrorLog.Write( "frmMain" , "menuItemHelp_AboutHij" , "ex" , exc );
            }
        }
        /// <summary>
        /// Covers the client area with panelOverlay, whose background is a darkened snapshot of the
        /// window, so a modal dialog appears above a dimmed copy of the form. If any step throws,
        /// the panel is hidden instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShowOverlay( ) {
            try {
                panelOverlay.Location = new Point( 0 , 0 );
                panelOverlay.Size = this.ClientSize;
                // The panel is sized to the current ClientSize on each call, so the overlay still
                // fits after the form is resized.
                this.Controls.Add( panelOverlay );
                using( Bitmap tmpOverlayBitmap = new Bitmap( panelOverlay.Width , panelOverlay.Height ) ) {
                    using( Graphics tmpOverlayGraphics = Graphics.FromImage( tmpOverlayBitmap ) ) {                    
                        IntPtr tmpHDC = tmpOverlayGraphics.GetHdc();
                        // WM_PRINT asks the window to paint itself into the bitmap's device
                        // context, including client, non-client, child and owned windows.
                        NativeMethods.SendMessage( this.Handle , ( int )NativeMethods.WM.PRINT , ( IntPtr )tmpHDC , ( IntPtr )( NativeMethods.PRF.CLIENT | NativeMethods.PRF.NON_CLIENT | NativeMethods.PRF.CHILDREN | NativeMethods.PRF.OWNED ) );
                        // The HDC must be released before drawing through the Graphics again,
                        // because GDI+ refuses Graphics calls while its HDC is held.
                        tmpOverlayGraphics.ReleaseHdc( tmpHDC );                    
                        // Alpha 120 of 255 is black at about 47% opacity, which darkens the
                        // snapshot without hiding it.
                        using( Brush tmpBrush = new SolidBrush( Color.FromArgb( 120 , 0 , 0 , 0 ) ) ) {
                            tmpOverlayGraphics.FillRectangle( tmpBrush , this.ClientRectangle );
                        }
                        // A clone is stored because tmpOverlayBitmap is disposed when its using
                        // block ends. The clone belongs to the panel until HideOverlay disposes
                        // it.
                        panelOverlay.BackgroundImage = ( Image )tmpOverlayBitmap.Clone();
                    }
                }
                panelOverlay.Visible = true;
                panelOverlay.BringToFront();
            }
            catch( Exception ) {
                panelOverlay.Visible = false;
            }
        }
        /// <summary>
        /// Hides the overlay and frees its snapshot. If BackgroundImage is already null, for
        /// example on a second call, Dispose throws, and the catch still leaves the panel hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HideOverlay( ) {
            try {
                panelOverlay.Visible = false;
                panelOverlay.BackgroundImage.Dispose();
                panelOverlay.BackgroundImage = null;
            }
            catch( Exception ) {
                panelOverlay.Visible = false;
            }
        }
        /// <summary>
        /// Entry point for callers on any thread. A disposed form returns Abort without showing
        /// anything. A call from another thread is marshalled to the UI thread with a blocking
        /// Invoke. Any exception also returns Abort, so callers should read Abort as "not shown".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DialogResult ShowMessageBox( string tmpMessageText , string tmpCaption , MessageBoxButtons tmpButtons , MessageBoxDefaultButton tmpDefaultButton , MessageBoxIcon tmpIcon , bool tmpCenterDesktop ) {
            DialogResult tmpResult = DialogResult.Abort;
            try {
                if( this.IsDisposed == true ) {
                    tmpResult = DialogResult.Abort;
                }
                else if( this.InvokeRequired == true ) {
                    tmpResult = ( DialogResult )this.Invoke( new DelegateShowMessageBox( ShowMessageBoxInternal ) , tmpMessageText , tmpCaption , tmpButtons , tmpDefaultButton , tmpIcon , tmpCenterDesktop );
                }
                else {
                    tmpResult = ShowMessageBoxInternal( tmpMessageText , tmpCaption , tmpButtons , tmpDefaultButton , tmpIcon , tmpCenterDesktop );
                }
            }
            catch( Exception ) {
                tmpResult = DialogResult.Abort;
            }
            return tmpResult;
        }
        /// <summary>
        /// Chooses between the standard MessageBox owned by this form, when tmpCenterDesktop is
        /// true, and the custom frmMessageBox shown over the overlay.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DialogResult ShowMessageBoxInternal( string tmpMessageText , string tmpCaption , MessageBoxButtons tmpButtons , MessageBoxDefaultButton tmpDefaultButton , MessageBoxIcon tmpIcon , bool tmpCenterDesktop ) {
            try {
                if( tmpCenterDesktop == true ) {
                    return MessageBox.Show( this , tmpMessageText , tmpCaption , tmpButtons , tmpIcon , tmpDefaultButton );
                }
                else {
                    DialogResult tmpResult = DialogResult.Abort;
                    bool tmpShowOverlay = false;
                    // tmpShowOverlay records whether this call created the overlay. Only then is
                    // it hidden afterwards, so an overlay already shown by an enclosing dialog
                    // stays in place.
                    if( panelOverlay.Visible == false ) {
                        this.ShowOverlay();
                        tmpShowOverlay = true;
                    }
                    // The form needs a window handle before it can act as owner of the modal
                    // dialog.
                    if( this.IsHandleCreated == false ) {
                        this.CreateFormHandle();
                    }
                    using( frmMessageBox tmpForm = new frmMessageBox( tmpMessageText , tmpCaption , tmpButtons , tmpDefaultButton , tmpIcon ) ) {
                        // AboveOwner is set when the owner has no handle or is minimized, the
                        // cases where the owner window is not on screen.
                        if( this.IsHandleCreated == false || this.WindowState == FormWindowState.Minimized ) {
                            tmpForm.AboveOwner = true;
                        }
                        tmpResult = tmpForm.ShowDialog( this );
                    }
                    if( tmpShowOverlay == true ) {
                        this.HideOverlay();
                    }
                    return tmpResult;
                }
            }
            catch( Exception ) {
                return DialogResult.Abort;
            }
        }
        /// <summary>
        /// Only in protection mode does this produce text; otherwise it returns an empty string.
        /// The pre-scan text is written to the summary before the scan runs. Success or error text
        /// is then appended to the returned string but not written. Success needs RunClamScan to
        /// return 0 and the exit code it sets by ref not to be -1. For example, a return of 0 with
        /// exit code 1 gives success text, while exit code -1 gives error text. An exception
        /// returns "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSummaryFooterAndUpdateLog( ) {
            string tmpSummary = "";
            int tmpClamScanExitCode = 0;
            try {
                if( Program.ProtectionMode == true ) {
                    // Each string is looked up for the current language, falling back to the
                    // English entry.
                    tmpSummary = ( string )LanguageTools.GetOrDefaultArray( Program.CurrentLanguage , Program.Languages.Local.General_PSchedulePreSummaryLog , LanguageTools.GetOrDefault( Program.Languages.Local.General_PSchedulePreSummaryLog , LanguageTools.LanguageCodes.en ) );
                    Program.WriteToSummary( tmpSummary );
                    if( ScanControls.RunClamScan( this , ref tmpClamScanExitCode ) == 0 && tmpClamScanExitCode != -1 ) {
                        tmpSummary = tmpSummary + ( string )LanguageTools.GetOrDefaultArray( Program.CurrentLanguage , Program.Languages.Local.General_PScheduleSuccessSummaryLog , LanguageTools.GetOrDefault( Program.Languages.Local.General_PScheduleSuccessSummaryLog , LanguageTools.LanguageCodes.en ) );
                    }
                    else {
                        tmpSummary = tmpSummary + ( string )LanguageTools.GetOrDefaultArray( Program.CurrentLanguage , Program.Languages.Local.General_PScheduleErrorSummaryLog , LanguageTools.GetOrDefault( Program.Languages.Local.General_PScheduleErrorSummaryLog , LanguageTools.LanguageCodes.en ) );
                    }
                }
                return tmpSummary;
            }
            catch { return ""; }
        }
        /// <summary>
        /// These five MouseDown handlers all forward to MoveForm, so pressing on the header, logo,
        /// title, title bar or toolbar drags the window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panelHeader_MouseDown( object sender , MouseEventArgs e ) {
            MoveForm( sender , e );
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void imgLogo_MouseDown( object sender , MouseEventArgs e ) {
            MoveForm( sender , e );
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lblTitle_MouseDown( object sender , MouseEventArgs e ) {
            MoveForm( sender , e );
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panelTitleBar_MouseDown( object sender , MouseEventArgs e ) {
            MoveForm( sender , e );
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panelToolbar_MouseDown( object sender , MouseEventArgs e ) {
            MoveForm( sender , e );
        }
        /// <summary>
        /// Runs on each opening, so the protection item always matches the current mode and state.
        /// Outside protection mode, both the item and its separator are hidden. The two labels are
        /// literal English strings, not looked up through LanguageTools.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuTools_Opening( object sender , CancelEventArgs e ) {
            try {
                if( Program.ProtectionMode == true ) {
                    menuItemTools_ProtectionSeparator.Visible = true;
                    menuItemTools_Protection.Visible = true;
                    if( Program.IsProtectionEnabled() == true ) {
                        menuItemTools_Protection.Text = "Turn Off Protection";
                    }
                    else {
                        menuItemTools_Protection.Text = "Turn On Protection";
                    }
                }
                else {
                    menuItemTools_ProtectionSeparator.Visible = false;
                    menuItemTools_Protection.Visible = false;
                }
            }
            catch( Exception exc ) {
                ErrorLog.Write( "frmMain" , "menuTools_Opening" , "ex" , exc );
            }
        }
        /// <summary>
        /// Restores the normal icon when the menu closes, ending the pressed or hover look set by
        /// the image handlers below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuTools_Closed( object sender , EventArgs e ) {
            imgMenuTools.Image = Properties.Resources.toolbarMenu;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void imgMenuTools_MouseDown( object sender , MouseEventArgs e ) {
            imgMenuTools.Image = Properties.Resources.toolbarMenuClick;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void imgMenuTools_MouseEnter( object sender , EventArgs e ) {
            imgMenuTools.Image = Properties.Resources.toolbarMenuHover;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void imgMenuTools_MouseLeave( object sender , EventArgs e ) {
            imgMenuTools.Image = Properties.Resources.toolbarMenu;
        }
        /// <summary>
        /// Opens the menu aligned with the icon's left edge, 2 pixels below its bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void imgMenuTools_Click( object sender , EventArgs e ) {
            imgMenuTools.Image = Properties.Resources.toolbarMenuHover;
            menuTools.Show( imgMenuTools , 0 , imgMenuTools.Height + 2 );
        }
        /// <summary>
        /// The dialog is constructed before the overlay appears, so an exception from the
        /// constructor is logged with nothing dimmed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuItemTools_Settings_Click( object sender , EventArgs e ) {
            try {
                using( frmSettings tmpForm = new frmSettings() ) {
                    ShowOverlay();
                    tmpForm.ShowDialog( this );
                    HideOverlay();
                }
            }
            catch( Exception exc ) {
                ErrorLog.Write( "frmMain" , "menuItemTools_Settings_Click" , "ex" , exc );
            }
        }
        /// <summary>
        /// Same overlay-and-dialog pattern as Settings, for the schedule scan dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuItemTools_ScheduleScan_Click( object sender , EventArgs e ) {
            try {
                using( frmScheduleScan tmpForm = new frmScheduleScan() ) {
                    ShowOverlay();
                    tmpForm.ShowDialog( this );
                    HideOverlay();
                }
            }
            catch( Exception exc ) {
                ErrorLog.Write( "frmMain" , "menuItemTools_ScheduleScan_Click" , "ex" , exc );
            }
        }
        /// <summary>
        /// Same overlay-and-dialog pattern as Settings, for the exclusions dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuItemTools_Exclusions_Click( object sender , EventArgs e ) {
            try {
                using( frmExclusions tmpForm = new frmExclusions() ) {
                    ShowOverlay();
                    tmpForm.ShowDialog( this );
                    HideOverlay();
                }
            }
            catch( Exception exc ) {
                ErrorLog.Write( "frmMain" , "menuItemTools_Exclusions_Click" , "ex" , exc );
            }
        }
        /// <summary>
        /// Turning protection off asks for confirmation through the custom dialog, with the third
        /// button as default. Only Yes disables protection; No, Cancel or an Abort from
        /// ShowMessageBox leave it on. Turning it on needs no prompt and passes true to
        /// EnableProtection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuItemTools_Protection_Click( object sender , EventArgs e ) {
            try {
                if( Program.IsProtectionEnabled() == true ) {
                    if( ShowMessageBox( ( string )LanguageTools.GetOrDefaultArray( Program.CurrentLanguage , Program.Languages.Local.Dialog_ComputerProtectionOffBody , LanguageTools.GetOrDefault( Program.Languages.Local.Dialog_ComputerProtectionOffBody , LanguageTools.LanguageCodes.en ) ) , ( string )LanguageTools.GetOrDefaultArray( Program.CurrentLanguage , Program.Languages.Local.Dialog_ComputerProtectionOffTitle , LanguageTools.GetOrDefault( Program.Languages.Local.Dialog_ComputerProtectionOffTitle , LanguageTools.LanguageCodes.en ) ) , MessageBoxButtons.YesNoCancel , MessageBoxDefaultButton.Button3 , MessageBoxIcon.Question , false ) == DialogResult.Yes ) {
                        Program.DisableProtection();
                    }
                }
                else {
                    Program.EnableProtection( true );
                }
            }
            catch( Exception exc ) {
                ErrorLog.Write( "frmMain" , "menuItemTools_Protection_Click" , "ex" , exc );
            }
        }
    }
}
