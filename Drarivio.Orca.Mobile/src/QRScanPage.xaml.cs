using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QRScanPage : ContentPage
    {
        ZXingScannerPage scan;

        public QRScanPage()
        {
            InitializeComponent();
        }

        public delegate void QRScanPageDelegate(bool val);

        void OnScan_Clicked(object sender, EventArgs e)
        {
            ScanQR();
        }

        async void ScanQR()
        {
            scan = new ZXingScannerPage();
            scan.OnScanResult += Scan_Result;
            await Navigation.PushAsync(scan);
        }

        /// <summary>
        /// The scanned text is the login secret of a sign-in request: the approval page opens and
        /// looks the request up by it.
        /// </summary>
        async void Scan_Result(ZXing.Result result)
        {
            scan.IsScanning = false;
            await Navigation.PopAsync();
            // Once the approval page closes, this page waits for the next tap on Scan QR.
            LoginApproval loginApproval = new LoginApproval((QRScanPageDelegate)null, "QRScanPage");
            await Navigation.PushModalAsync(loginApproval);
            loginApproval.ShowQRScanResult(result.Text);
        }
    }
}
