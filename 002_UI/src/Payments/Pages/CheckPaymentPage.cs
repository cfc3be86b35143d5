/*
 * Payment dialog page that asks the server whether this device already has a license, either once
 * or by polling until a purchase appears. Both paths show an endless loading bar and a status
 * text, create a fresh CancellationTokenSource that the Cancel button fires, and save the product
 * key whenever the server reports an existing payment. A WebException shows a connection error
 * page; any other exception shows a generic error page and is then rethrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Assets.Mokup.Scripts.UI.Controls;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Externals.Mokus.UnityUtils.Extensions;
using MokupFrames.Payment.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Payments.Pages
{
    public class CheckPaymentPage : PaymentPageBase
    {
        /// <summary>
        /// Polling delay in milliseconds: three seconds between server checks while the payment is
        /// still absent.
        /// </summary>
        private const int TimeBetweenCalls = 3000;

        private LoadingBar _loading;
        private Text _messageText;
        private CancellationTokenSource _cancellationTokenSource;

        protected override void Awake()
        {
            base.Awake();
            _loading = GetComponent<LoadingBar>("LoadingBar");
            _messageText = GetComponent<Text>("MessageText");
        }

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        public async Task CheckPaymentOnce()
        {
            try
            {
                await DoCheckPaymentOnce().MuteCancelException();
            }
            catch (Exception exception)
            {
                ShowError(exception);
            }
        }

        private void ShowError(Exception exception)
        {
            if (exception is System.Net.WebException)
            {
                Dialog.ShowErrorPage(Constants.Messages.Errors.ErrorWhileConnectingToServer);
                return;
            }

            Dialog.ShowErrorPage(Constants.Messages.Errors.UnknownErrorWhileConnectingToServer);

            // Only non-network failures propagate after the error page has been shown.
            throw exception;
        }

        private async Task DoCheckPaymentOnce()
        {
            ShowLoading();

            _messageText.text = Constants.Messages.Payment.CheckingForExistingLicense;
            var paymentService = new PaymentService();
            // Each check creates a new source, so OnCancelClick cancels whichever check started
            // last.
            _cancellationTokenSource = new CancellationTokenSource();
            var deviceId = PaymentUtil.DeviceId;
            var paymentResponse = await paymentService.CheckPayment(deviceId, _cancellationTokenSource.Token);

            // PaymentAlreadyExisted stores the key and shows success; PaymentAbsent offers the
            // continue page; any other result throws and ends up in ShowError as an unknown error.
            if (paymentResponse.Result == PaymentResult.PaymentAlreadyExisted)
            {
                PaymentUtil.SaveProductKey(paymentResponse.ProductKey);
                Dialog.ShowSuccessPage(Constants.Messages.Payment.LicenseAlreadyExist);
            }
            else if (paymentResponse.Result == PaymentResult.PaymentAbsent)
            {
                Dialog.ShowContinuePage();
            }
            else
            {
                throw new Exception("Unknown response from server");
            }
        }

        private void ShowLoading()
        {
            _loading.Show();
            _loading.IsInfinite = true;
        }

        /// <summary>
        /// Declared async void so it can be started without awaiting; callers get no task, and
        /// errors are handled only inside this method.
        /// </summary>
        public async void CheckPaymentContinuous()
        {
            try
            {
                await DoCheckPaymentContinuous().MuteCancelException();
            }
            catch (Exception exception)
            {
                ShowError(exception);
            }
        }

        private async Task DoCheckPaymentContinuous()
        {
            ShowLoading();

            _messageText.text = Constants.Messages.Payment.PleaseContinuePaymentProcessInBrowser;

            var service = new PaymentService();
            var deviceId = PaymentUtil.DeviceId;
            _cancellationTokenSource = new CancellationTokenSource();

            PaymentResponse payment;
            // Repeats while the result is PaymentAbsent. For example, absent, absent, existed
            // makes three calls with two 3000 ms waits, then saves the key and shows the thank-you
            // page.
            do
            {
                payment = await service.CheckPayment(deviceId, _cancellationTokenSource.Token);
                if (payment.Result == PaymentResult.PaymentAlreadyExisted)
                {
                    PaymentUtil.SaveProductKey(payment.ProductKey);
                }
                if (payment.Result == PaymentResult.PaymentAbsent)
                {
                    await Task.Delay(TimeBetweenCalls);
                }
            } while (payment.Result == PaymentResult.PaymentAbsent);

            Dialog.ShowSuccessPage(Constants.Messages.Payment.ThankYouForPurchase);
        }

        protected override void OnCancelClick()
        {
            // _cancellationTokenSource is set only once a check starts, so this handler expects a
            // check to have begun.
            _cancellationTokenSource.Cancel();
            Dialog.Hide();
        }
    }
}
