/*
 * Top-level view stack that sets up the app when the scene loads. It initializes the modal dialogs
 * and may show the updates dialog, sets the target frame rate, starts loading the device id and
 * hooks application quit. Start then opens the start view, or the main view when running in the
 * editor with the debug flag on.
 */
using System;
using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Assets.Mokus.UnityUtils.UnityUtils;
using Constants;
using Mokup.Scripts.Video;
using MokupFrames.Payment;
using MokupFrames.Payment.Data;
using Payments;
using UI.SizeSettings;
using UnityEngine;

namespace UI
{
    public class RootView : ViewStack
    {
        private DPIAdjuster _dpiAdjuster;

        public ModalDialogs Dialogs { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            Dialogs = this.GetComponent<ModalDialogs>("Dialogs");
            Dialogs.Initialize();
            Dialogs.Updates.TryShow();
            _dpiAdjuster = GetComponent<DPIAdjuster>();
            Application.targetFrameRate = VisualConstants.FPS;
            // The returned task is not awaited, so loading continues while Awake goes on.
            PaymentUtil.LoadDeviceId();
            Application.wantsToQuit += OnApplicationWantsToQuit;
        }

        protected override async void Start()
        {
            base.Start();
            // Only the editor honors ShowMainView; builds always start on StartView.
            string mainViewName = DebugConstants.ShowMainView && Application.isEditor ? "MainView" : "StartView";
            CurrentView = transform.Find(mainViewName).gameObject;
        }

        private static void OpenPaymentUrl()
        {
            Application.OpenURL(PaymentConstants.PaymentPageFormat.FormatThis("huj"));
        }

        private async void TestDeviceId()
        {
            await PaymentUtil.LoadDeviceId();
            print(PaymentUtil.DeviceId);
        }

        private async void TestPaymentCalls()
        {
            var service = new PaymentService();
            var deviceId = "Huj5";
            await service.MakePayment(new PaymentRequest(deviceId, TestTokens.Visa, "huj@huj.huj"));
            await service.CheckPayment(deviceId);
        }

        private bool OnApplicationWantsToQuit()
        {
            // ForceQuit runs before returning true, and returning true lets Unity go on quitting.
            ApplicationUtil.ForceQuit();
            return true;
        }
    }
}
