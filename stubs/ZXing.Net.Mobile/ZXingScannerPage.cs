// Stands in for ZXing.Net.Mobile: the camera is a setting, the environment variable DRARIVIO_CAMERA
// holding the text of the code in front of it (unset: nothing to scan). While the scanner page is
// shown, that text is decoded and handed to OnScanResult.
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool? AutoRotate { get; set; }

        public List<BarcodeFormat> PossibleFormats { get; set; }

        public bool? TryHarder { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerPage : ContentPage
    {
        readonly MobileBarcodeScanningOptions options;
        ScanResultDelegate scanResult;

        public ZXingScannerPage(MobileBarcodeScanningOptions options = null)
        {
            this.options = options ?? new MobileBarcodeScanningOptions();
        }

        public bool IsScanning { get; set; }

        // The camera sees the code all along: a listener that joins while the page is shown gets it too.
        public event ScanResultDelegate OnScanResult
        {
            add
            {
                scanResult += value;
                Analyze(value);
            }
            remove => scanResult -= value;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            IsScanning = true;
            Analyze(scanResult);
        }

        protected override void OnDisappearing()
        {
            IsScanning = false;
            base.OnDisappearing();
        }

        void Analyze(ScanResultDelegate listeners)
        {
            var text = Environment.GetEnvironmentVariable("DRARIVIO_CAMERA");
            // The code in front of the camera is a QR code: found unless the options look for other formats only.
            if (IsScanning && !string.IsNullOrEmpty(text) && (options.PossibleFormats == null || options.PossibleFormats.Contains(BarcodeFormat.QR_CODE)))
                listeners?.Invoke(new Result(text, null, null, BarcodeFormat.QR_CODE));
        }
    }
}
