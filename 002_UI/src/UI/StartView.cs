/*
 * Landing screen that lets the user open a video either through a file dialog or by dropping a
 * file onto it. Both routes go through OpenFile, which switches the root view stack to the sibling
 * MainView and hands it the path. The screen also shows the app version, opens the updates dialog
 * when the version is clicked and wires three buttons to external pages.
 */
using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Constants;
using FileSystem;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class StartView : RectTransformBehaviour, IDrop
    {
        private MainView _mainView;
        private Text _versionText;
        private Button _versionButton;
        public Button SelectVideoButton { get; private set; }
        private RootView _root;

        protected override void Awake()
        {
            base.Awake();
            SelectVideoButton = this.GetComponent<Button>("SelectVideoButton");
            SelectVideoButton.onClick.AddListener(OnSelectVideoClick);
            // MainView is looked up under this object's parent, so it must be a sibling named
            // "MainView".
            _mainView = transform.parent.GetComponent<MainView>("MainView");
            _versionText = this.GetComponent<Text>("VersionButton/VersionText");
            _versionText.text = Messages.VersionX.FormatThis(Application.version);
            _versionButton = this.GetComponent<Button>("VersionButton");
            _versionButton.onClick.AddListener(OnVersionClick);
            AddUrlButton("WebsiteButton", MokupFramesConstants.WebsiteUrl);
            AddUrlButton("Buttons/FacebookButton", MokupFramesConstants.FacebookUrl);
            AddUrlButton("Buttons/SupportButton", MokupFramesConstants.SupportUrl);
            _root = GetComponentInParent<RootView>();
        }

        private void OnVersionClick()
        {
            _root.Dialogs.Updates.Show();
        }

        private void AddUrlButton(string buttonName, string url)
        {
            // Each lambda captures its own url, so every button opens its own page.
            this.GetComponent<Button>(buttonName).onClick.AddListener(() => Application.OpenURL(url));
        }

        private async void OnSelectVideoClick()
        {
            var fileName = await MokupFileDialog.OpenFile(FileConstants.SupportedExtensions);
            // A null path from the dialog is ignored and the view stays as it is.
            if (fileName != null)
            {
                OpenFile(fileName);
            }
        }

        public void Drop(string file)
        {
            OpenFile(file);
        }

        private void OpenFile(string fileName)
        {
            _root.CurrentView = _mainView.gameObject;
            _mainView.SelectFile(fileName);
        }
    }
}
