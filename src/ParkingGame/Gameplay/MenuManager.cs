/*
 * Holds the scene's menu objects and opens them by name: OpenMenu activates every object whose
 * name matches exactly, and none if nothing matches.
 */
using UnityEngine;

namespace ParkingGame.Gameplay
{
    public class MenuManager : MonoBehaviour
    {
        public static MenuManager Instance { get; private set; }
        public GameObject[] menus;

        void Awake()
        {
            Instance = this;
        }

        // Activates the menu object of that name, e.g. "Tutorial_3".
        public void OpenMenu(string menuName)
        {
            foreach (GameObject menu in menus)
            {
                if (menu.name == menuName)
                {
                    menu.SetActive(true);
                }
            }
        }
    }
}
