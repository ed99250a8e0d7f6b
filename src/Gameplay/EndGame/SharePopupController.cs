/*
 * Preview popup for an image about to be shared. Init records the share type and promotion ID,
 * opens the popup, shows the sprite and sizes the preview and its border; Share then sends the
 * previewed sprite through the platform Facebook services and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Services.PlatformSpecific;

namespace Gameplay.EndGame
{
    public class SharePopupController : GeneralPopupController
    {
        [SerializeField]
        private int imagePreviewMaxHeight = 400;
        [SerializeField]
        private int borderSize = 10;
        /// <summary>
        /// Both [SerializeField] and [Space] apply to imageBorder below.
        /// </summary>
        [SerializeField]

        [Space]
        private UnityEngine.UI.Image imageBorder;
        [SerializeField]
        private UnityEngine.UI.Image imagePreview;

        private int currentPromotionImageID;
        private ImageShareType imageShareType;
        private UnityEngine.Vector2 imagePreviewSize, imageBorderSize;
        
        [Space]
        [SerializeField]
        private GameObject shareButton;

        
        #region GeneralMethods
        public void Init(ImageShareType imageShareType, Sprite inputSprite, int promotionImageID)
        {
            this.imageShareType = imageShareType;
            currentPromotionImageID = promotionImageID;

            Open();


            imagePreview.sprite = inputSprite;

            // Only Screenshot and Promotion resize; any other type keeps the sizes left by the
            // previous Init.
            switch (imageShareType)
            {
                case ImageShareType.Screenshot:
                    // Screenshot keeps the screen's shape at a fixed height: on 1920x1080 with a
                    // max height of 400 the preview is about 711x400 and, with borderSize 10, the
                    // border about 721x410.
                    float aspectRatio = (float)Screen.width / Screen.height;
                    imagePreviewSize = new Vector2(aspectRatio * imagePreviewMaxHeight, imagePreviewMaxHeight);
                    imagePreview.GetComponent<RectTransform>().sizeDelta = imagePreviewSize;

                    imageBorderSize.Set(imagePreviewSize.x + borderSize, imagePreviewSize.y + borderSize);
                    imageBorder.GetComponent<RectTransform>().sizeDelta = imageBorderSize;
                    break;
                case ImageShareType.Promotion:
                    // Promotion images are shown square, e.g. 400x400 with a 410x410 border.
                    imagePreviewSize = new Vector2(imagePreviewMaxHeight, imagePreviewMaxHeight);
                    imagePreview.GetComponent<RectTransform>().sizeDelta = imagePreviewSize;

                    imageBorderSize.Set(imagePreviewSize.x + borderSize, imagePreviewSize.y + borderSize);
                    imageBorder.GetComponent<RectTransform>().sizeDelta = imageBorderSize;
                    break;
            }
        }

        public void Share()
        {
            PlatformSpecificServicesProvider.Services.FacebookServices.ShareImage(imagePreview.sprite);
            Close();
        }

        public override void Open()
        {
            base.Open();
        }
        public override void Close()
        {
            base.Close();
        }
        #endregion
    }    
}
