/*
 * Kind of image given to SharePopupController.Init; Program.cs passes Screenshot.
 */
namespace Gameplay.EndGame
{
    public enum ImageShareType
    {
        Screenshot,
        Promotion
    }
}
