/*
 * Builds in code the object tree the scripts expect when the app runs: a root holding the modal
 * dialogs, the start view and the main view, with each node named as the scripts find it by path.
 * Build makes the root inactive before adding anything, so no behaviour wakes while the tree is
 * being assembled, and leaves the activation to the caller. Every node comes from Node, which
 * walks a slash-separated path and creates only the steps that are missing, so repeated or nested
 * paths reuse existing objects. Button, Text, Page, Images and LoadingBar wrap Node with the
 * components each kind of control needs, and two palettes supply colours by list index.
 */
using Assets.Externals.Mokus.UnityUtils.UnityExtensions;
using Assets.Mokup.Scripts.UI.Controls;
using Assets.Mokus.UnityUtils.UI.Controls;
using Assets.Mokus.UnityUtils.UnityUtils;
using Constants;
using Data;
using Debugging;
using Externals.Mokup.Common.Scripts;
using FileSystem;
using Mokup.Scripts.CameraControl;
using Mokup.Scripts.Video;
using Payments;
using Payments.Pages;
using PygmyMonkey.ColorPalette;
using UI;
using UI.Notifications;
using UI.Settings;
using UI.SizeSettings;
using UI.Templates;
using UI.UIWidgets;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Start
{
	/// <summary>
	/// Builds in code the scene that the engine would load: the objects that the scripts look up, by
	/// their names, with the components and values that a scene sets.
	/// </summary>
	public static class Scene
	{
		/// <summary>
		/// Each value is packed as 0xRRGGBB and converted in order by Palette. Button maps
		/// highlighted, pressed and disabled to entries 1, 2 and 3, so the order of this list
		/// matters.
		/// </summary>
		private static readonly ColorPalette ButtonColors = Palette(0x3A7BD5, 0x5B95E0, 0x2A5FA8, 0x9E9E9E);
		/// <summary>
		/// This palette is attached to the payment message text and to the notification object.
		/// </summary>
		private static readonly ColorPalette MessageColors = Palette(0x333333, 0xD32F2F);
		/// <summary>
		/// Each size becomes a toggle named from its components, so (640, 400) gives the path
		/// Sizes/640x400, which is the name the export tests click.
		/// </summary>
		private static readonly Vector2[] ExportSizes = { new Vector2(1280, 800), new Vector2(1920, 1200), new Vector2(640, 400) };
		/// <summary>
		/// Each entry becomes a toggle at Formats/&lt;entry&gt;, for example Formats/gif.
		/// </summary>
		private static readonly string[] Formats = { "mp4", "gif", "png" };

		/// <summary>
		/// The scene under its root, which is still inactive.
		/// </summary>
		public static GameObject Build()
		{
			var root = new GameObject("RootView");
			// AddComponent wakes a behaviour only when its object is active in the hierarchy.
			// Every child of this inactive root therefore receives Awake only after all siblings
			// it looks up already exist.
			root.SetActive(false);
			root.AddComponent<RootView>();
			root.AddComponent<DPIAdjuster>();
			root.AddComponent<ExternalDragAndDrop>();
			// Node returns the object it made, so the component can be added in the same
			// expression.
			Node(root, "Reporter").AddComponent<ReporterEnabler>();
			BuildDialogs(Node(root, "Dialogs"));
			// The start view and the main view both begin hidden, with their own active flags off,
			// independent of the root.
			BuildStartView(Node(root, "StartView", false));
			BuildMainView(Node(root, "MainView", false));
			return root;
		}

		private static void BuildDialogs(GameObject dialogs)
		{
			dialogs.AddComponent<ModalDialogs>();
			// The dialogs begin hidden and are shown by their own Show.
			var updates = Node(dialogs, "Updates", false);
			updates.AddComponent<UpdatesDialog>();
			Text(updates, "MessageText");
			Button(updates, "CloseButton");

			var payment = Node(dialogs, "Payment", false);
			payment.AddComponent<PaymentDialog>();
			// The page names StartPage, CheckPage, ContinuePage and MessagePage are the ones
			// PaymentDialog looks up, and each page is created inactive.
			Page<StartPaymentPage>(payment, "StartPage", "ContinueButton", "CancelButton");
			var checkPage = Page<CheckPaymentPage>(payment, "CheckPage", "CancelButton");
			Text(checkPage, "MessageText");
			// Unlike the main view's bar, the check page's loading bar begins active, so it shows
			// whenever the page does.
			LoadingBar(checkPage, true);
			// PaymentDialog finds this page by the name ContinuePage, even though it carries a
			// TermsPage.
			var termsPage = Page<TermsPage>(payment, "ContinuePage", "ContinueButton", "CancelButton");
			Node(termsPage, "TermsToggle").AddComponent<Toggle>();
			Node(termsPage, "PrivacyPolicyToggle").AddComponent<Toggle>();
			var messagePage = Page<MessagePage>(payment, "MessagePage", "CloseButton");
			// Text returns the Text component, so .gameObject puts the palette on that same text
			// object.
			PaletteObject(Text(messagePage, "MessageText").gameObject, MessageColors);
		}

		private static void BuildStartView(GameObject view)
		{
			view.AddComponent<StartView>();
			Button(view, "SelectVideoButton", ButtonColors);
			// Button returns the component, and its gameObject makes VersionText a child of
			// VersionButton.
			Text(Button(view, "VersionButton").gameObject, "VersionText");
			Button(view, "WebsiteButton");
			// The first call creates the intermediate Buttons node, and the next line reuses it.
			Button(view, "Buttons/FacebookButton");
			Button(view, "Buttons/SupportButton");
		}

		private static void BuildMainView(GameObject view)
		{
			view.AddComponent<MainView>();
			view.AddComponent<PhotoExporter>();
			view.AddComponent<VideoExporter>();
			view.AddComponent<TemplateRenderer>();

			// The constant path places the container below at least one parent under the view.
			// That parent's RectTransform is then sized to 800 by 500, and the cast holds because
			// every object here carries a RectTransform.
			var container = Node(view, SceneConstants.TemplateContainerPath);
			container.AddComponent<TemplateContainer>();
			((RectTransform) container.transform.parent).sizeDelta = new Vector2(800, 500);
			var screen = Node(container, "Screen");
			screen.AddComponent<RawImage>();
			screen.AddComponent<VideoPlayer>();
			// This adds TemplateImages at container/Images, with Background and Foreground raw
			// images below it.
			Images<TemplateImages>(container, "Images");

			var captureCamera = Node(view, "CaptureCamera");
			captureCamera.AddComponent<Camera>();
			captureCamera.AddComponent<CaptureCamera>();
			captureCamera.AddComponent<PhotoCapture>();

			BuildNotification(Node(view, "Notification"));
			// The main view's loading bar begins inactive until LoadingBar.Show activates it.
			LoadingBar(view, false);
			BuildTemplates(Node(view, "Templates"));

			var deviceColors = Node(view, "DeviceColors");
			deviceColors.AddComponent<DeviceColors>();
			var colorsList = Node(deviceColors, "ColorsList");
			colorsList.AddComponent<StringRepeater>();
			colorsList.AddComponent<ActiveToggleGroup>();
			var color = Node(colorsList, "Color", false);
			color.AddComponent<Toggle>();
			color.AddComponent<DeviceColor>();
			Node(color, "Background").AddComponent<Image>();

			// The picker starts white, and MainView.Awake copies that value into the capture
			// camera's background.
			Node(view, "ColorPicker").AddComponent<ColorPicker>().Color = Color.white;
			// Node reuses the ColorPicker object made on the previous line, so Thumb becomes its
			// child.
			var thumb = Node(view, "ColorPicker/Thumb");
			thumb.AddComponent<Image>();
			thumb.AddComponent<ColorThumbColor>();

			var settings = Node(view, "Settings");
			settings.AddComponent<ExportSettings>();
			Node(settings, "Sizes").AddComponent<ActiveToggleGroup>();
			foreach (var size in ExportSizes)
			{
				// A Vector2 of 640 and 400 interpolates as "640x400", because whole floats print
				// without decimals.
				var sizeToggle = Node(settings, $"Sizes/{size.x}x{size.y}");
				sizeToggle.AddComponent<Toggle>();
				sizeToggle.AddComponent<ExportSize>().Size = size;
			}

			Node(settings, "Formats").AddComponent<ActiveToggleGroup>();
			foreach (var format in Formats)
			{
				Node(settings, "Formats/" + format).AddComponent<Toggle>();
			}

			Node(settings, "TransparentToggle").AddComponent<Toggle>();
			Button(view, "ExportButton", ButtonColors);
			Button(view, "BuyButton", ButtonColors);
		}

		private static void BuildNotification(GameObject notification)
		{
			var component = notification.AddComponent<Notification>();
			component.SuccessIcon = new Sprite();
			component.InfoIcon = new Sprite();
			component.ErrorIcon = new Sprite();
			PaletteObject(notification, MessageColors);
			// The notification's RectTransform is next offset 40 units up from its anchor.
			notification.AddComponent<Image>();
			((RectTransform) notification.transform).anchoredPosition = new Vector2(0, 40);
			Node(notification, "IconBackground/Icon").AddComponent<Image>();
			Text(notification, "Text");
			Node(notification, "Spacer");
			// The export tests press this button to cancel a running video export.
			Button(notification, "CancelButton");
		}

		private static void BuildTemplates(GameObject templates)
		{
			templates.AddComponent<TemplatesView>();
			Node(templates, "Header").AddComponent<ActiveToggleGroup>();
			// One header toggle is made per TemplateGroup value, named by the value's enum name
			// and told its group.
			foreach (TemplateGroup group in Enum.GetValues(typeof(TemplateGroup)))
			{
				var header = Node(templates, "Header/" + group);
				header.AddComponent<Toggle>();
				header.AddComponent<TemplateToggle>().Group = group;
			}

			Node(templates, "Scroll").AddComponent<ScrollRect>();
			// The Viewport step is created implicitly by Node on the way to Content.
			var content = Node(templates, "Scroll/Viewport/Content");
			content.AddComponent<TemplatesRepeater>();
			content.AddComponent<ActiveToggleGroup>();
			// The item begins inactive, unlike the other nodes of this list.
			var item = Node(content, "Item", false);
			item.AddComponent<Toggle>();
			item.AddComponent<TemplateItemView>();
			Text(item, "NameText");
			Images<TemplateItemImages>(item, "ImagesContainer/Images");
		}

		/// <summary>
		/// The object at a path below parent, made where it is missing.
		/// </summary>
		private static GameObject Node(GameObject parent, string path, bool active = true)
		{
			var transform = parent.transform;
			// Each step looks for an existing child first, so the same name under the same parent
			// always yields the same object.
			foreach (var name in path.Split('/'))
			{
				var child = transform.Find(name);
				if (child == null)
				{
					child = new GameObject(name).transform;
					child.SetParent(transform);
				}

				transform = child;
			}

			// Only the last object on the path receives this flag: intermediate objects keep their
			// own flag, and newly made ones stay active. For example, LoadingBar/Fill does not
			// change LoadingBar's flag.
			transform.gameObject.SetActive(active);
			return transform.gameObject;
		}

		private static GameObject Page<T>(GameObject dialog, string name, params string[] buttons) where T : Component
		{
			var page = Node(dialog, name, false);
			page.AddComponent<T>();
			foreach (var button in buttons)
			{
				Button(page, button);
			}

			return page;
		}

		private static Text Text(GameObject parent, string path)
		{
			return Node(parent, path).AddComponent<Text>();
		}

		/// <summary>
		/// A button; one with a palette gets its state colours from it.
		/// </summary>
		private static Button Button(GameObject parent, string path, ColorPalette palette = null)
		{
			// Node reuses an existing object, but AddComponent always adds, so calling this twice
			// for one path gives two Button components.
			var button = Node(parent, path).AddComponent<Button>();
			if (palette != null)
			{
				PaletteObject(button.gameObject, palette);
				// The three colour properties are indices into the palette, matching its list
				// order.
				var buttonPalette = button.gameObject.AddComponent<ButtonColorPalette>();
				buttonPalette.HighlitedColor = 1;
				buttonPalette.PressedColor = 2;
				buttonPalette.DisabledColor = 3;
			}

			return button;
		}

		private static void PaletteObject(GameObject gameObject, ColorPalette palette)
		{
			gameObject.AddComponent<ColorPaletteObject>().palette = palette;
		}

		private static void Images<T>(GameObject parent, string path) where T : TemplateImages
		{
			var images = Node(parent, path);
			images.AddComponent<T>();
			Node(images, "Background").AddComponent<RawImage>();
			Node(images, "Foreground").AddComponent<RawImage>();
		}

		private static void LoadingBar(GameObject parent, bool active)
		{
			// LoadingBar.DoInitialize looks up its image under the name Fill.
			Node(parent, "LoadingBar", active).AddComponent<LoadingBar>();
			Node(parent, "LoadingBar/Fill").AddComponent<Image>();
		}

		private static ColorPalette Palette(params int[] colors)
		{
			var palette = new ColorPalette();
			// Colours are added in argument order, so an entry's list index equals its argument
			// position.
			palette.colorInfoList.AddRange(colors.Select(color => new ColorInfo { color = color.ToRGB() }));
			return palette;
		}
	}
}
