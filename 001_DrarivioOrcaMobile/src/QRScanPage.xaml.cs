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
            LoginApproval loginApproval = new LoginApproval(new QRScanPageDelegate(QRScanDeleagteVoid), "QRScanPage");
            await Navigation.PushModalAsync(loginApproval);
            loginApproval.ShowQRScanResult(result.Text);
        }

        void QRScanDeleagteVoid(bool value)
        {
            // A true result from the approval page goes back to scanning.
            if (value)
                ScanQR();
        }
    }
}
