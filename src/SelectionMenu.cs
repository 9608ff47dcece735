/*
 * Drives a menu scene by switching which panels and showcase objects are active, and by snapping
 * mCameraPivot between two local positions. Five public flags record the current showcase
 * category. Each method that picks a category sets its own flag true and the other four false;
 * MainMenu, ShopSelection, OptionsMenu and the IAP methods leave the flags alone.
 * WeaponSelectionMainMenu and IAPStoreBack read the flags to rebuild the last category's view, and
 * ShopSelectEffect reads them every frame to enlarge the matching icon. The public methods take no
 * arguments, so they can be bound to UI button events.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class SelectionMenu : MonoBehaviour
{
    /// <summary>
    /// Store objects. mainMenuCanvas is switched through its Canvas.enabled property, while
    /// storeRequest and iapCanvas are switched as whole GameObjects.
    /// </summary>
    [Header("IAP")]
    public Canvas mainMenuCanvas;
    public GameObject storeRequest;
    public GameObject iapCanvas;

    /// <summary>
    /// Category flags. Every category method leaves exactly one of them true, but as public fields
    /// they can also start with other values set in the Inspector. When all five are false, the
    /// restore chains in WeaponSelectionMainMenu and IAPStoreBack match no branch.
    /// </summary>
    public bool primaryWeaponSelect;
    public bool meleeWeaponSelect;
    public bool gadgetWeaponSelect;
    public bool playerSelect;
    public bool maskSelect;

    [Header("Menu Manager")]
    public Transform mCameraPivot;

    public GameObject mainMenu;
    public GameObject optionsMenu;
    public GameObject creditScreen;
    public GameObject IAPStoreScreen;
    public GameObject IAPConfirmation;
    public GameObject IAPError;

    public bool view;
    public float viewWeight;
    /// <summary>
    /// Local positions copied straight into mCameraPivot. mainMenuView is used by MainMenu and
    /// OptionsMenu, and showCaseView by the selection and shop screens. The move is instant, with
    /// no interpolation.
    /// </summary>
    public Vector3 mainMenuView;
    public Vector3 showCaseView;

    /// <summary>
    /// Start never sets these shop front objects, so they keep their scene state until a menu
    /// method changes them.
    /// </summary>
    public GameObject ShopSelectFront;
    public GameObject ShopFrontCanvas;

    [Header("Weapon Selection")]
    public GameObject weaponSelectionMain;
    public GameObject playerSelectionMain;
    public GameObject primaryWeaponSelection;
    public GameObject meleeWeaponSelection;
    public GameObject gadgetWeaponSelection;
    public GameObject weaponShowCase;
    public GameObject meleeShowCase;
    public GameObject gadgetShowCase;

    [Header("Player Selection")]
    public GameObject playerSelection;
    public GameObject maskSelection;
    public GameObject maskShowCase;
    public GameObject playerShowCase;


	void Update () 
	{

    }

    /// <summary>
    /// Sets the opening layout: the main menu on, and the selection panels, showcases, tabs,
    /// options menu and store canvas off. ShopSelectFront, ShopFrontCanvas, creditScreen,
    /// storeRequest and the camera pivot are not touched here, so they begin as placed in the
    /// scene.
    /// </summary>
    void Start()
    {
        mainMenu.SetActive(true);

        playerSelection.SetActive(false);

        primaryWeaponSelection.SetActive(false);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(false);

        playerShowCase.SetActive(false);
        weaponShowCase.SetActive(false);
        meleeShowCase.SetActive(false);
        gadgetShowCase.SetActive(false);
        maskShowCase.SetActive(false);

        optionsMenu.SetActive(false);

        iapCanvas.SetActive(false);

        weaponSelectionMain.SetActive(false);
        playerSelectionMain.SetActive(false);
    }

    /// <summary>
    /// Returns to the main menu view, hiding the shop front, selection panels, showcases and tabs,
    /// and moving the pivot to mainMenuView. The category flags are kept, so a later
    /// WeaponSelectionMainMenu or IAPStoreBack restores the last category, and ShopSelectEffect
    /// keeps enlarging that category's icon.
    /// </summary>
    public void MainMenu()
    {
        ShopSelectFront.SetActive(false);
        ShopFrontCanvas.SetActive(false);
        mainMenu.SetActive(true);

        playerSelection.SetActive(false);

        primaryWeaponSelection.SetActive(false);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(false);

        mCameraPivot.transform.localPosition = mainMenuView;


        playerShowCase.SetActive(false);
        weaponShowCase.SetActive(false);
        meleeShowCase.SetActive(false);
        gadgetShowCase.SetActive(false);
        maskShowCase.SetActive(false);

        optionsMenu.SetActive(false);

        weaponSelectionMain.SetActive(false);
        playerSelectionMain.SetActive(false);

    }

    /// <summary>
    /// Selects the player category, so playerShowCase is the only showcase left on. Unlike
    /// PlayerSelectionMainMenu, it leaves weaponSelectionMain and playerSelectionMain as they are.
    /// </summary>
    public void PlayerSelection()
    {
        ShopSelectFront.SetActive(false);
        ShopFrontCanvas.SetActive(false);
        playerSelect = true;
        primaryWeaponSelect = false;
        meleeWeaponSelect = false;
        gadgetWeaponSelect = false;
        maskSelect = false;


        mainMenu.SetActive(false);
        playerSelection.SetActive(true);

        primaryWeaponSelection.SetActive(false);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(false);

        mCameraPivot.transform.localPosition = showCaseView;

        playerShowCase.SetActive(true);
        weaponShowCase.SetActive(false);
        meleeShowCase.SetActive(false);
        gadgetShowCase.SetActive(false);
        maskShowCase.SetActive(false);

        optionsMenu.SetActive(false);

    }

    /// <summary>
    /// Shows the shop front and hides every selection panel and showcase, but leaves the flags
    /// unchanged. ShopSelectEffect therefore still enlarges the icon of the category chosen before.
    /// The two tabs are not changed here.
    /// </summary>
    public void ShopSelection()
    {
        ShopSelectFront.SetActive(true);
        ShopFrontCanvas.SetActive(true);
        mainMenu.SetActive(false);

        playerSelection.SetActive(false);

        primaryWeaponSelection.SetActive(false);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(false);

        mCameraPivot.transform.localPosition = showCaseView;


        playerShowCase.SetActive(false);
        weaponShowCase.SetActive(false);
        meleeShowCase.SetActive(false);
        gadgetShowCase.SetActive(false);
        maskShowCase.SetActive(false);

        optionsMenu.SetActive(false);
    }

    /// <summary>
    /// The mask category is the one case that keeps two showcases on at once: playerShowCase and
    /// maskShowCase.
    /// </summary>
    public void MaskSelection()
    {
        ShopSelectFront.SetActive(false);
        ShopFrontCanvas.SetActive(false);
        playerSelect = false;
        primaryWeaponSelect = false;
        meleeWeaponSelect = false;
        gadgetWeaponSelect = false;
        maskSelect = true;

        mainMenu.SetActive(false);
        playerSelection.SetActive(false);

        primaryWeaponSelection.SetActive(false);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(true);

        mCameraPivot.transform.localPosition = showCaseView;

        playerShowCase.SetActive(true);
        weaponShowCase.SetActive(false);
        meleeShowCase.SetActive(false);
        gadgetShowCase.SetActive(false);
        maskShowCase.SetActive(true);

        optionsMenu.SetActive(false);
    }

    /// <summary>
    /// Gives the same flag and showcase result as PlayerSelection, and also switches the two tabs:
    /// playerSelectionMain on, weaponSelectionMain off.
    /// </summary>
    public void PlayerSelectionMainMenu()
    {
        ShopSelectFront.SetActive(false);
        ShopFrontCanvas.SetActive(false);
        playerSelect = true;
        primaryWeaponSelect = false;
        meleeWeaponSelect = false;
        gadgetWeaponSelect = false;
        maskSelect = false;

        mainMenu.SetActive(false);
        weaponSelectionMain.SetActive(false);
        playerSelectionMain.SetActive(true);
        playerSelection.SetActive(true);

        primaryWeaponSelection.SetActive(false);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(false);

        mCameraPivot.transform.localPosition = showCaseView;

        optionsMenu.SetActive(false);

        playerShowCase.SetActive(true);
        weaponShowCase.SetActive(false);
        meleeShowCase.SetActive(false);
        gadgetShowCase.SetActive(false);
        maskShowCase.SetActive(false);

    }

    /// <summary>
    /// Opens the weapon tab without choosing a category; it reads the current flags and rebuilds
    /// that category's showcase and panel. Example: after MeleeWeaponSelection, meleeWeaponSelect
    /// is the only true flag, so the melee branch shows meleeShowCase and meleeWeaponSelection and
    /// turns off the rest.
    /// </summary>
    public void WeaponSelectionMainMenu()
    {
        ShopSelectFront.SetActive(false);
        ShopFrontCanvas.SetActive(false);
        mainMenu.SetActive(false);
        weaponSelectionMain.SetActive(true);
        playerSelectionMain.SetActive(false);

        // Turned on before the branch. The primary, melee, gadget and mask branches turn it back
        // off, so it stays on only in the player branch or when no flag is set.
        playerSelection.SetActive(true);

        primaryWeaponSelection.SetActive(false);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(false);

        mCameraPivot.transform.localPosition = showCaseView;

        optionsMenu.SetActive(false);

        // Flags are checked in the order player, primary, melee, gadget, mask, and the first true
        // one wins. If all are false, no branch runs and the showcases keep whatever state they
        // already had.
        if (playerSelect == true)
        {
            ShopSelectFront.SetActive(false);
            ShopFrontCanvas.SetActive(false);
            playerShowCase.SetActive(true);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(false);

            playerSelection.SetActive(true);

            primaryWeaponSelection.SetActive(false);
            meleeWeaponSelection.SetActive(false);
            gadgetWeaponSelection.SetActive(false);
            maskSelection.SetActive(false);
        }
        else if (primaryWeaponSelect == true)
        {
            ShopSelectFront.SetActive(false);
            ShopFrontCanvas.SetActive(false);
            playerShowCase.SetActive(false);
            weaponShowCase.SetActive(true);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(false);

            playerSelection.SetActive(false);

            primaryWeaponSelection.SetActive(true);
            meleeWeaponSelection.SetActive(false);
            gadgetWeaponSelection.SetActive(false);
            maskSelection.SetActive(false);
        }
        else if (meleeWeaponSelect == true)
        {
            ShopSelectFront.SetActive(false);
            ShopFrontCanvas.SetActive(false);
            playerShowCase.SetActive(false);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(true);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(false);

            playerSelection.SetActive(false);

            primaryWeaponSelection.SetActive(false);
            meleeWeaponSelection.SetActive(true);
            gadgetWeaponSelection.SetActive(false);
            maskSelection.SetActive(false);
        }
        else if(gadgetWeaponSelect == true)
        {
            ShopSelectFront.SetActive(false);
            ShopFrontCanvas.SetActive(false);
            playerShowCase.SetActive(false);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(true);
            maskShowCase.SetActive(false);

            playerSelection.SetActive(false);

            primaryWeaponSelection.SetActive(false);
            meleeWeaponSelection.SetActive(false);
            gadgetWeaponSelection.SetActive(true);
            maskSelection.SetActive(false);
        }
        else if (maskSelect == true)
        {
            // This branch does not set the shop objects, but they were already turned off at the
            // start of the method.
            playerShowCase.SetActive(true);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(true);

            playerSelection.SetActive(false);

            primaryWeaponSelection.SetActive(false);
            meleeWeaponSelection.SetActive(false);
            gadgetWeaponSelection.SetActive(false);
            maskSelection.SetActive(true);
        }
    }

    /// <summary>
    /// Forces the primary weapon screen and clears the other select flags, so ShopSelectEffect
    /// highlights the gun icon.
    /// </summary>
    public void WeaponSelectionError()
    {
        playerSelect = false;
        primaryWeaponSelect = true;
        meleeWeaponSelect = false;
        gadgetWeaponSelect = false;
        maskSelect = false;

        // Unlike WeaponSelectionMainMenu, this method does not touch ShopSelectFront and
        // ShopFrontCanvas, so they keep their current state.
        mainMenu.SetActive(false);
        weaponSelectionMain.SetActive(true);
        playerSelectionMain.SetActive(false);
        playerSelection.SetActive(false);

        primaryWeaponSelection.SetActive(true);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(false);

        mCameraPivot.transform.localPosition = showCaseView;

        optionsMenu.SetActive(false);


        // The flags were assigned just above, so this chain resolves to the primaryWeaponSelect
        // branch: weaponShowCase and primaryWeaponSelection on, the other showcases and panels
        // off.
        if (playerSelect == true)
        {
            playerShowCase.SetActive(true);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(false);

            playerSelection.SetActive(true);

            primaryWeaponSelection.SetActive(false);
            meleeWeaponSelection.SetActive(false);
            gadgetWeaponSelection.SetActive(false);
            maskSelection.SetActive(false);
        }
        else if (primaryWeaponSelect == true)
        {
            playerShowCase.SetActive(false);
            weaponShowCase.SetActive(true);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(false);

            playerSelection.SetActive(false);

            primaryWeaponSelection.SetActive(true);
            meleeWeaponSelection.SetActive(false);
            gadgetWeaponSelection.SetActive(false);
            maskSelection.SetActive(false);
        }
        else if (meleeWeaponSelect == true)
        {
            playerShowCase.SetActive(false);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(true);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(false);

            playerSelection.SetActive(false);

            primaryWeaponSelection.SetActive(false);
            meleeWeaponSelection.SetActive(true);
            gadgetWeaponSelection.SetActive(false);
            maskSelection.SetActive(false);
        }
        else if (gadgetWeaponSelect == true)
        {
            playerShowCase.SetActive(false);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(true);
            maskShowCase.SetActive(false);

            playerSelection.SetActive(false);

            primaryWeaponSelection.SetActive(false);
            meleeWeaponSelection.SetActive(false);
            gadgetWeaponSelection.SetActive(true);
            maskSelection.SetActive(false);
        }
        else if (maskSelect == true)
        {
            playerShowCase.SetActive(true);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(true);

            playerSelection.SetActive(false);

            primaryWeaponSelection.SetActive(false);
            meleeWeaponSelection.SetActive(false);
            gadgetWeaponSelection.SetActive(false);
            maskSelection.SetActive(true);
        }
    }

    /// <summary>
    /// Selects the primary weapon category. It does not change weaponSelectionMain or
    /// playerSelectionMain, so whichever tab is open stays as it is.
    /// </summary>
    public void PrimaryWeaponSelection()
    {
        ShopSelectFront.SetActive(false);
        ShopFrontCanvas.SetActive(false);
        playerSelect = false;
        primaryWeaponSelect = true;
        meleeWeaponSelect = false;
        gadgetWeaponSelect = false;
        maskSelect = false;


        mainMenu.SetActive(false);
        playerSelection.SetActive(false);

        primaryWeaponSelection.SetActive(true);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(false);

        mCameraPivot.transform.localPosition = showCaseView;

        optionsMenu.SetActive(false);

        playerShowCase.SetActive(false);
        weaponShowCase.SetActive(true);
        meleeShowCase.SetActive(false);
        gadgetShowCase.SetActive(false);
        maskShowCase.SetActive(false);

    }

    /// <summary>
    /// Follows the same pattern as PrimaryWeaponSelection, but for the melee category: only
    /// meleeWeaponSelection and meleeShowCase end up on.
    /// </summary>
    public void MeleeWeaponSelection()
    {
        ShopSelectFront.SetActive(false);
        ShopFrontCanvas.SetActive(false);
        playerSelect = false;
        primaryWeaponSelect = false;
        meleeWeaponSelect = true;
        gadgetWeaponSelect = false;
        maskSelect = false;

        mainMenu.SetActive(false);
        playerSelection.SetActive(false);

        primaryWeaponSelection.SetActive(false);
        meleeWeaponSelection.SetActive(true);
        gadgetWeaponSelection.SetActive(false);
        maskSelection.SetActive(false);

        mCameraPivot.transform.localPosition = showCaseView;

        playerShowCase.SetActive(false);
        optionsMenu.SetActive(false);

        weaponShowCase.SetActive(false);
        meleeShowCase.SetActive(true);
        gadgetShowCase.SetActive(false);
        maskShowCase.SetActive(false);

    }

    /// <summary>
    /// Follows the same pattern as PrimaryWeaponSelection, but for the gadget category: only
    /// gadgetWeaponSelection and gadgetShowCase end up on.
    /// </summary>
    public void GadgetWeaponSelection()
    {
        ShopSelectFront.SetActive(false);
        ShopFrontCanvas.SetActive(false);
        playerSelect = false;
        primaryWeaponSelect = false;
        meleeWeaponSelect = false;
        gadgetWeaponSelect = true;
        maskSelect = false;

        mainMenu.SetActive(false);
        playerSelection.SetActive(false);

        primaryWeaponSelection.SetActive(false);
        meleeWeaponSelection.SetActive(false);
        gadgetWeaponSelection.SetActive(true);
        maskSelection.SetActive(false);

        mCameraPivot.transform.localPosition = showCaseView;

        playerShowCase.SetActive(false);
        optionsMenu.SetActive(false);

        weaponShowCase.SetActive(false);
        meleeShowCase.SetActive(false);
        gadgetShowCase.SetActive(true);
        maskShowCase.SetActive(false);

    }

    /// <summary>
    /// Shows the options menu and moves the pivot back to mainMenuView, but hides only part of the
    /// scene. The melee, gadget and mask panels and showcases, the shop front and both tabs keep
    /// their current state, and the flags are not changed.
    /// </summary>
    public void OptionsMenu()
    {
        mainMenu.SetActive(false);

        playerSelection.SetActive(false);

        primaryWeaponSelection.SetActive(false);

        mCameraPivot.transform.localPosition = mainMenuView;

        playerShowCase.SetActive(false);
        weaponShowCase.SetActive(false);

        optionsMenu.SetActive(true);
    }

    /// <summary>
    /// The credit screen is switched on its own, and every other object stays as it is.
    /// </summary>
    public void CreditScreen()
    {
        creditScreen.SetActive(true);
    }

    public void DisableCreditScreen()
    {
        creditScreen.SetActive(false);
    }

    /// <summary>
    /// Disables only the Canvas component of mainMenuCanvas, so its UI stops rendering while its
    /// GameObject stays active. All showcases are hidden, but the flags are kept so that
    /// IAPStoreBack can bring the right ones back.
    /// </summary>
    public void IAPStore()
    {
        iapCanvas.SetActive(true);
        mainMenuCanvas.enabled = false;
        storeRequest.SetActive(false);
        playerShowCase.SetActive(false);
        weaponShowCase.SetActive(false);
        meleeShowCase.SetActive(false);
        gadgetShowCase.SetActive(false);
        maskShowCase.SetActive(false);
    }
    public void NoStoreRequest()
    {
        storeRequest.SetActive(false);
    }
    /// <summary>
    /// Re-enables the main canvas and rebuilds only the showcases from the flags, in the same
    /// branch order as WeaponSelectionMainMenu; panels are not touched. Example: after
    /// MaskSelection then IAPStore, only maskSelect is true, so playerShowCase and maskShowCase
    /// return. With no flag true, all showcases stay hidden.
    /// </summary>
    public void IAPStoreBack()
    {
        iapCanvas.SetActive(false);
        mainMenuCanvas.enabled = true;
        if (playerSelect == true)
        {
            playerShowCase.SetActive(true);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(false);
        }
        else if (primaryWeaponSelect == true)
        {
            playerShowCase.SetActive(false);
            weaponShowCase.SetActive(true);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(false);
        }
        else if (meleeWeaponSelect == true)
        {
            playerShowCase.SetActive(false);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(true);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(false);
        }
        else if (gadgetWeaponSelect == true)
        {
            playerShowCase.SetActive(false);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(true);
            maskShowCase.SetActive(false);
        }
        else if (maskSelect == true)
        {
            playerShowCase.SetActive(true);
            weaponShowCase.SetActive(false);
            meleeShowCase.SetActive(false);
            gadgetShowCase.SetActive(false);
            maskShowCase.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the store screen and hides storeRequest; IAPStoreShopBack then hides only the screen.
    /// </summary>
    public void IAPStoreShop()
    {
        IAPStoreScreen.SetActive(true);
        storeRequest.SetActive(false);
    }
    public void IAPStoreShopBack()
    {
        IAPStoreScreen.SetActive(false);
    }


    /// <summary>
    /// These close methods only hide their panels; nothing in this class shows IAPError or
    /// IAPConfirmation.
    /// </summary>
    public void IAPErrorClose()
    {
        IAPError.SetActive(false);
    }
    public void IAPConfirmationClose()
    {
        IAPConfirmation.SetActive(false);
    }


}
