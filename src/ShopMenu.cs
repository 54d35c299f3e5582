/*
 * Runs a skin shop and keeps the player model dressed in the worn skin. Start writes the ownership
 * and worn-skin keys on a first run, then calls Check, which reads "Player" and sets the body
 * texture and accessory objects; when noMenu is false it also updates the menu copies. While the
 * shop is open, Update repaints the preview whenever previewDrawn is false. The handlers lRow,
 * rRow, BuyButton and SelectButton change the stored or previewed state and clear that flag, so
 * the next frame repaints. A rewarded video grants a random coin amount to the same "Coins"
 * balance that BuyButton charges.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

/// <summary>
/// Shop screen for fifteen character skins. Ownership is stored as "Character1" to "Character15",
/// set to 1 when owned, and the worn skin is "Player", 1 to 15. previewIndex and the skins array
/// are 0-based, so previewIndex n maps to "Character(n+1)", to Player value n+1 and to skins[n].
/// </summary>
public class ShopMenu : MonoBehaviour
{
    /// <summary>
    /// Panel that ADFinish shows for three seconds after a finished ad. Start hides it only when
    /// noMenu is false.
    /// </summary>
    public GameObject rewardWindow;
    /// <summary>
    /// ADFinish fills this with the localised reward message before it shows rewardWindow.
    /// </summary>
    public Text rewardInfo;
    /// <summary>
    /// Start makes it visible. After each reward, ADFinish shows or hides it on a coin toss.
    /// </summary>
    public GameObject rewardButton;

    /// <summary>
    /// Set by isMenuOn and cleared by isMenuOff. Update draws the preview only while it is true.
    /// </summary>
    private bool isMenu;
    /// <summary>
    /// Check and Update read indices 0 to 14 directly, so the array needs at least fifteen entries.
    /// Update's clamp uses Length, but Check's fixed indices do not.
    /// </summary>
    public Texture2D[] skins;
    /// <summary>
    /// Can leave the 0 to 14 range after lRow or rRow. Update pulls it back before it indexes
    /// skins, but BuyButton and SelectButton read the unclamped value.
    /// </summary>
    private int previewIndex;
    /// <summary>
    /// Check gives it the worn skin. While the shop is open, Update overwrites it with the
    /// previewed skin until Check runs again.
    /// </summary>
    public GameObject PlayerMesh;
    /// <summary>
    /// Check textures it only in the branch where noMenu is false. Update's preview never touches
    /// it.
    /// </summary>
    public GameObject PlayerMeshMenu;
    
    /// <summary>
    /// Shown together with cap only for Player 8, and textured with skins[7] to match the body.
    /// </summary>
    public GameObject kruk;
    public GameObject cap;
    /// <summary>
    /// Shown only for Player 9, with skins[8].
    /// </summary>
    public GameObject spectate;
    /// <summary>
    /// The menu counterparts are set by Check when noMenu is false and by Update's preview. The
    /// noMenu branch of Check leaves them alone.
    /// </summary>
    public GameObject krukMenu;
    public GameObject capMenu;
    public GameObject spectMenu;
    /// <summary>
    /// A single object shared by both branches of Check and by the preview, so previewing index 12
    /// or 14 also shows it on the in-game model. It is visible for Player 13 and 15.
    /// </summary>
    public GameObject hair;
    /// <summary>
    /// Update writes an empty string here for every previewed index.
    /// </summary>
    public Text SkinName;
    /// <summary>
    /// Written only when the previewed skin is not owned. The text must match the threshold
    /// BuyButton charges for the same index.
    /// </summary>
    public Text price;
    /// <summary>
    /// Reads "Selected" or "Select". Update sets it only for owned skins.
    /// </summary>
    public Text selectButtonText;
    /// <summary>
    /// For indices 1 to 14, Update shows exactly one of buyBtn and selectBtn, depending on whether
    /// the matching "CharacterN" key equals 1.
    /// </summary>
    public GameObject buyBtn;
    public GameObject selectBtn;
    /// <summary>
    /// The repaint gate. Update draws once and sets it true. Any handler that changes what the
    /// preview should show sets it false again.
    /// </summary>
    private bool previewDrawn;

    /// <summary>
    /// Shown by Check when "Swords" is 100 or more, in both branches.
    /// </summary>
    public GameObject sword;
    
    /// <summary>
    /// Public, so it can be set from outside this class. It decides which objects Check updates and
    /// whether Start sets up the reward UI and ads.
    /// </summary>
    public bool noMenu;
    // Use this for initialization
	void Start ()
    {
        // These resets mean each Start begins with the shop closed, the preview on index 0, and a
        // repaint pending.
        isMenu = false;
        previewIndex= 0;
        previewDrawn = false;
       

        // Seeding runs only while "Player" is missing, which is the case on a first run. Each key
        // is still guarded, so an ownership value that already exists is never overwritten.
        if (!ProtectedPrefs.HasKey("Player"))
        {
            // Skin 1 starts owned and every other skin starts unowned, so the default worn value
            // of 1 refers to a skin the player has.
            if (!ProtectedPrefs.HasKey("Character1"))
                ProtectedPrefs.SetInt("Character1", 1);
            if (!ProtectedPrefs.HasKey("Character2"))
                ProtectedPrefs.SetInt("Character2", 0);
            if (!ProtectedPrefs.HasKey("Character3"))
                ProtectedPrefs.SetInt("Character3", 0);
            if (!ProtectedPrefs.HasKey("Character4"))
                ProtectedPrefs.SetInt("Character4", 0);
            if (!ProtectedPrefs.HasKey("Character5"))
                ProtectedPrefs.SetInt("Character5", 0);
            if (!ProtectedPrefs.HasKey("Character6"))
                ProtectedPrefs.SetInt("Character6", 0);
            if (!ProtectedPrefs.HasKey("Character7"))
                ProtectedPrefs.SetInt("Character7", 0);
            if (!ProtectedPrefs.HasKey("Character8"))
                ProtectedPrefs.SetInt("Character8", 0);
            if (!ProtectedPrefs.HasKey("Character9"))
                ProtectedPrefs.SetInt("Character9", 0);
            if (!ProtectedPrefs.HasKey("Character10"))
                ProtectedPrefs.SetInt("Character10", 0);
            if (!ProtectedPrefs.HasKey("Character11"))
                ProtectedPrefs.SetInt("Character11", 0);
            if (!ProtectedPrefs.HasKey("Character12"))
                ProtectedPrefs.SetInt("Character12", 0);
            if (!ProtectedPrefs.HasKey("Character13"))
                ProtectedPrefs.SetInt("Character13", 0);
            if (!ProtectedPrefs.HasKey("Character14"))
                ProtectedPrefs.SetInt("Character14", 0);
            if (!ProtectedPrefs.HasKey("Character15"))
                ProtectedPrefs.SetInt("Character15", 0);
            // "Player" is written last. If earlier keys exist but this one does not, the block
            // runs again, and the per-key guards keep those values.
            if (!ProtectedPrefs.HasKey("Player"))
                ProtectedPrefs.SetInt("Player", 1);
            
        }

        // Runs after seeding so that GetInt("Player") reads a written value. This dresses the
        // models before the first frame.
        Check();
        
        // The reward window, its button and ad setup exist only on the menu side. With noMenu set,
        // none of these fields are touched.
        if (!noMenu)
        {
            rewardWindow.SetActive(false);
            rewardButton.SetActive(true);
            
            // Unity Ads needs Initialize before RewardVideo can call Advertisement.Show.
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
	}

    /// <summary>
    /// Applies the stored worn skin to the models. A "Player" value from 2 to 15 selects
    /// skins[Player-1]. Any other value, including 1, reaches the final else and uses skins[0].
    /// Every branch sets each accessory on or off explicitly, so nothing stays visible from the
    /// previously worn skin.
    /// </summary>
    void Check()
    {
        // In-game only. The menu models and menu accessories are left as they are.
        if (noMenu)
        {
            // The threshold is inclusive: 99 swords hides the sword and 100 shows it. The same
            // test repeats in the menu branch.
            if (ProtectedPrefs.GetInt("Swords") >= 100)
            {
                sword.SetActive(true);
            }
            else
            {
                sword.SetActive(false);
            }

            // Example: Player 2 selects skins[1] and hides every accessory. Players 3 to 7 follow
            // the same pattern with skins[2] to skins[6].
            if (ProtectedPrefs.GetInt("Player") == 2)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[1];
                kruk.SetActive(false);
                cap.SetActive(false);
                hair.SetActive(false);
                spectate.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 3)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[2];
                kruk.SetActive(false);
                cap.SetActive(false);
                hair.SetActive(false);
                spectate.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 4)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[3];
                kruk.SetActive(false);
                cap.SetActive(false);
                hair.SetActive(false);
                spectate.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 5)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[4];
                kruk.SetActive(false);
                cap.SetActive(false);
                hair.SetActive(false);
                spectate.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 6)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[5];
                kruk.SetActive(false);
                cap.SetActive(false);
                hair.SetActive(false);
                spectate.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 7)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[6];
                kruk.SetActive(false);
                cap.SetActive(false);
                hair.SetActive(false);
                spectate.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 8)
            {
                // Player 8 shows kruk and cap and gives them the body texture, skins[7], so the
                // accessories match the body.
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[7];
                kruk.SetActive(true);
                cap.SetActive(true);
                spectate.SetActive(false);
                hair.SetActive(false);
                kruk.GetComponent<Renderer>().material.mainTexture = skins[7];
                cap.GetComponent<Renderer>().material.mainTexture = skins[7];
            }
            else if (ProtectedPrefs.GetInt("Player") == 9)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[8];
                kruk.SetActive(false);
                cap.SetActive(false);
                // Player 9 shows spectate instead and textures it with skins[8].
                spectate.SetActive(true);
                hair.SetActive(false);
                spectate.GetComponent<Renderer>().material.mainTexture = skins[8];
            }
            else if (ProtectedPrefs.GetInt("Player") == 10)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[9];
                kruk.SetActive(false);
                cap.SetActive(false);
                hair.SetActive(false);
                spectate.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 11)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[10];
                kruk.SetActive(false);
                cap.SetActive(false);
                hair.SetActive(false);
                spectate.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 12)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[11];
                kruk.SetActive(false);
                cap.SetActive(false);
                hair.SetActive(false);
                spectate.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 13)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[12];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                // Player 13 shows hair with skins[12]. Player 15 below does the same with
                // skins[14].
                hair.SetActive(true);
                hair.GetComponent<Renderer>().material.mainTexture = skins[12];
            }
            else if (ProtectedPrefs.GetInt("Player") == 14)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[13];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                hair.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 15)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[14];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                hair.SetActive(true);
                hair.GetComponent<Renderer>().material.mainTexture = skins[14];
            }
            else
            {
                // Reached for Player 1 and for any value outside 2 to 15, so the default skin is
                // skins[0].
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[0];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                hair.SetActive(false);
            }
        }
        else
        {
            // Menu branch. The same mapping is applied, and each texture and accessory is mirrored
            // onto PlayerMeshMenu and the menu accessory copies.
            if (ProtectedPrefs.GetInt("Swords") >= 100)
            {
                sword.SetActive(true);
            }
            else
            {
                sword.SetActive(false);
            }

            if (ProtectedPrefs.GetInt("Player") == 2)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[1];
                // The menu model gets the same texture as PlayerMesh, so both views show the worn
                // skin.
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[1];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
                
            }
            else if (ProtectedPrefs.GetInt("Player") == 3)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[2];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[2];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
                
            }
            else if (ProtectedPrefs.GetInt("Player") == 4)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[3];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[3];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 5)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[4];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[4];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 6)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[5];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[5];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 7)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[6];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[6];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 8)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[7];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[7];
                kruk.SetActive(true);
                cap.SetActive(true);
                spectate.SetActive(false);
                kruk.GetComponent<Renderer>().material.mainTexture = skins[7];
                cap.GetComponent<Renderer>().material.mainTexture = skins[7];
                // The menu copies of the Player 8 accessories are shown and textured with
                // skins[7], matching the in-game pair above.
                krukMenu.SetActive(true);
                capMenu.SetActive(true);
                hair.SetActive(false);
                spectMenu.SetActive(false);
                krukMenu.GetComponent<Renderer>().material.mainTexture = skins[7];
                capMenu.GetComponent<Renderer>().material.mainTexture = skins[7];
            }
            else if (ProtectedPrefs.GetInt("Player") == 9)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[8];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[8];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(true);
                spectate.GetComponent<Renderer>().material.mainTexture = skins[8];
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                // For Player 9 the menu copy of spectate is shown and textured with skins[8].
                spectMenu.SetActive(true);
                hair.SetActive(false);
                spectMenu.GetComponent<Renderer>().material.mainTexture = skins[8];
            }
            else if (ProtectedPrefs.GetInt("Player") == 10)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[9];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[9];
        kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 11)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[10];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[10];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 12)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[11];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[11];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 13)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[12];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[12];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                // hair has no menu copy. The single object is shown for 13 and 15 in this branch
                // too.
                hair.SetActive(true);
                hair.GetComponent<Renderer>().material.mainTexture = skins[12];
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 14)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[13];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[13];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                hair.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
            }
            else if (ProtectedPrefs.GetInt("Player") == 15)
            {
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[14];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[14];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                hair.SetActive(true);
                hair.GetComponent<Renderer>().material.mainTexture = skins[14];
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);

            }
            else
            {
                // As in the in-game branch, this covers Player 1 and any value outside 2 to 15.
                PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[0];
                PlayerMeshMenu.GetComponent<Renderer>().material.mainTexture = skins[0];
                kruk.SetActive(false);
                cap.SetActive(false);
                spectate.SetActive(false);
                krukMenu.SetActive(false);
                capMenu.SetActive(false);
                spectMenu.SetActive(false);
                hair.SetActive(false);
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so Check runs each of those frames. This
        // puts the saved skin back on the models, and clearing previewDrawn makes the open preview
        // redraw over it.
        if (Input.GetKey(KeyCode.Escape))
        {
            Check();
            previewDrawn = false;
        }
        // Because previewDrawn is set to true at the end of this block, the switch runs once per
        // request and not every frame. The block is skipped entirely while the shop is closed.
        if (isMenu &&! previewDrawn)
        {
           
            // Clamping here lets lRow and rRow stay simple. For example, stepping right from index
            // 14 sets previewIndex to 15, which is pulled back to 14 here, so skins[previewIndex]
            // below stays in range.
            if (previewIndex < 0)
            {
                previewIndex = 0;
            }
            if (previewIndex > skins.Length - 1)
            {
                previewIndex = skins.Length - 1;
            }
            // Only PlayerMesh shows the preview. Check later restores the worn skin through
            // isMenuOff or Escape.
            PlayerMesh.GetComponent<Renderer>().material.mainTexture = skins[previewIndex];
            // Each case sets the menu accessories and hair for the previewed skin, then chooses
            // between the buy and select buttons from the matching "CharacterN" key.
            switch (previewIndex)
            {
                case 0:
                    SkinName.text = "";
                    krukMenu.SetActive(false);
                    hair.SetActive(false);
                    capMenu.SetActive(false);
                    spectMenu.SetActive(false);
                    // This case has no buy branch. Start writes Character1 as 1 on a first run.
                    if (ProtectedPrefs.GetInt("Character1") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        // The button reads "Selected" only when the previewed skin is the one
                        // being worn, meaning Player equals previewIndex+1.
                        if (ProtectedPrefs.GetInt("Player") == 1)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";

                    }
                    break;
                    
                case 1:
                    SkinName.text = "";
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    
                    // Ownership means exactly 1. Any other stored value shows the buy button.
                    if (ProtectedPrefs.GetInt("Character2") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 2)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";

                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        // Must equal the 10000 that BuyButton tests and deducts for index 1. Each
                        // later case pairs its text with BuyButton's amount in the same way.
                        price.text = "10 000";
                    }
                    break;
                case 2:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character3") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 3)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "25 000";
                    }
                    break;
                case 3:
                    SkinName.text = "";
                    krukMenu.SetActive(false);
                    hair.SetActive(false);
                    capMenu.SetActive(false);
                    spectMenu.SetActive(false);
                    if (ProtectedPrefs.GetInt("Character4") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 4)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "35 000";
                    }
                    break;
                case 4:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character5") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 5)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "50 000";
                    }
                    break;
                case 5:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character6") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 6)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "70 000";
                    }
                    break;
                case 6:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character7") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 7)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "90 000";
                    }
                    break;
                case 7:
                    // Index 7 previews the accessory pair on the menu copies with skins[7], as
                    // Check does for Player 8.
                    krukMenu.SetActive(true);
                    capMenu.SetActive(true);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    krukMenu.GetComponent<Renderer>().material.mainTexture = skins[7];
                    capMenu.GetComponent<Renderer>().material.mainTexture = skins[7];
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character8") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 8)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "100 000";
                    }
                    break;
                case 8:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    // Index 8 previews the menu copy of spectate with skins[8], as Check does for
                    // Player 9.
                    spectMenu.SetActive(true);
                    spectMenu.GetComponent<Renderer>().material.mainTexture = skins[8];
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character9") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 9)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "115 000";
                    }
                    break;
                case 9:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character10") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 10)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "125 000";
                    }
                    break;
                case 10:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character11") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 11)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "135 000";
                    }
                    break;
                case 11:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character12") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 12)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "150 000";
                    }
                    break;
                case 12:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    // Index 12 shows hair with skins[12]. Because hair is shared, the in-game
                    // model shows it too until Check runs.
                    hair.SetActive(true);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    hair.GetComponent<Renderer>().material.mainTexture = skins[12];
                    if (ProtectedPrefs.GetInt("Character13") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 13)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        // Indices 12, 13 and 14 share the price 199 000, matching the 199000 in
                        // BuyButton.
                        price.text = "199 000";
                    }
                    break;
                case 13:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(false);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    if (ProtectedPrefs.GetInt("Character14") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 14)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "199 000";
                    }
                    break;
                case 14:
                    krukMenu.SetActive(false);
                    capMenu.SetActive(false);
                    hair.SetActive(true);
                    spectMenu.SetActive(false);
                    SkinName.text = "";
                    // Index 14 reuses the hair object, this time with skins[14].
                    hair.GetComponent<Renderer>().material.mainTexture = skins[14];
                    if (ProtectedPrefs.GetInt("Character15") == 1)
                    {
                        buyBtn.SetActive(false);
                        selectBtn.SetActive(true);
                        if (ProtectedPrefs.GetInt("Player") == 15)
                        {
                            selectButtonText.text = "Selected";
                        }
                        else
                            selectButtonText.text = "Select";
                    }
                    else
                    {
                        buyBtn.SetActive(true);
                        selectBtn.SetActive(false);
                        price.text = "199 000";
                    }
                    break;
            }
            // Set only after the switch so that a partial draw is not marked as done.
            previewDrawn = true;
        }
    }


    /// <summary>
    /// No bound check here. Example: at index 0 this gives -1, and Update's clamp returns it to 0
    /// on the next draw.
    /// </summary>
    public void lRow()
    {
        previewIndex = previewIndex - 1;
        previewDrawn = false;
    }

    /// <summary>
    /// Example: at index 14 this gives 15, which Update clamps back to 14.
    /// </summary>
    public void rRow()
    {
        previewIndex = previewIndex + 1;
        previewDrawn = false;
    }

    /// <summary>
    /// Buys the previewed skin if the balance covers its price. The price is deducted and ownership
    /// is written together. For example, 12 000 coins buying index 1 leaves 2 000 and sets
    /// "Character2" to 1. A short balance changes nothing. Buying does not change "Player", so the
    /// skin must still be selected. Clearing previewDrawn makes the preview swap the buy button for
    /// select.
    /// </summary>
    public void BuyButton()
    {
        previewDrawn = false;
        // The branch follows previewIndex as it stands. If lRow or rRow moved it outside 0 to 14
        // and Update has not clamped it yet, no branch matches and nothing is bought.
        if (previewIndex == 0)
        {
            // Index 0 costs nothing: the test passes for any balance of zero or more, and "Coins"
            // is written back unchanged.
            if (ProtectedPrefs.GetInt("Coins") >= 0)
            {
                ProtectedPrefs.SetInt("Character1", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins"));
            }
        }
        else if (previewIndex == 1)
        {
            // The balance check is inclusive. Exactly 10000 coins is enough and leaves 0.
            if (ProtectedPrefs.GetInt("Coins") >= 10000)
            {
                ProtectedPrefs.SetInt("Character2", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 10000);
            }
        }
        else if (previewIndex == 2)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 25000)
            {
                ProtectedPrefs.SetInt("Character3", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 25000);
            }
        }
        else if (previewIndex == 3)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 35000)
            {
                ProtectedPrefs.SetInt("Character4", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 35000);
            }
        }
        else if (previewIndex == 4)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 50000)
            {
                ProtectedPrefs.SetInt("Character5", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 50000);
            }
        }
        else if (previewIndex == 5)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 70000)
            {
                ProtectedPrefs.SetInt("Character6", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 70000);
            }
        }
        else if (previewIndex == 6)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 90000)
            {
                ProtectedPrefs.SetInt("Character7", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 90000);
            }
        }
        else if (previewIndex == 7)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 100000)
            {
                ProtectedPrefs.SetInt("Character8", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 100000);
            }
        }
        else if (previewIndex == 8)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 115000)
            {
                ProtectedPrefs.SetInt("Character9", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 115000);
            }
        }
        else if (previewIndex == 9)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 125000)
            {
                ProtectedPrefs.SetInt("Character10", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 125000);
            }
        }
        else if (previewIndex == 10)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 135000)
            {
                ProtectedPrefs.SetInt("Character11", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 135000);
            }
        }
        else if (previewIndex == 11)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 150000)
            {
                ProtectedPrefs.SetInt("Character12", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 150000);
            }
        }
        else if (previewIndex == 12)
        {
            // The last three skins use the same 199000 threshold and deduction.
            if (ProtectedPrefs.GetInt("Coins") >= 199000)
            {
                ProtectedPrefs.SetInt("Character13", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 199000);
            }
        }
        else if (previewIndex == 13)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 199000)
            {
                ProtectedPrefs.SetInt("Character14", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 199000);
            }
        }
        else if (previewIndex == 14)
        {
            if (ProtectedPrefs.GetInt("Coins") >= 199000)
            {
                ProtectedPrefs.SetInt("Character15", 1);
                ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") - 199000);
            }
        }
    }

    /// <summary>
    /// Makes the previewed skin the worn one, writing Player as previewIndex+1. Any index outside 1
    /// to 14, including 0, falls to the final else and stores 1. Ownership is not checked here.
    /// Update only activates selectBtn for owned skins.
    /// </summary>
    public void SelectButton()
    {
        // Clearing the flag makes the next Update change the button text to "Selected" for the
        // newly worn skin.
        previewDrawn = false;
        if (previewIndex == 1)
        {
                // Each branch stores previewIndex+1. Example: index 1 stores 2, which Check maps
                // back to skins[1].
                ProtectedPrefs.SetInt("Player", 2);
                selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 2)
        { 
            ProtectedPrefs.SetInt("Player", 3);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 3)
        {
            ProtectedPrefs.SetInt("Player", 4);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 4)
        {
            ProtectedPrefs.SetInt("Player", 5);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 5)
        {
            ProtectedPrefs.SetInt("Player", 6);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 6)
        {
            ProtectedPrefs.SetInt("Player", 7);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 7)
        {
            ProtectedPrefs.SetInt("Player", 8);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 8)
        {
            ProtectedPrefs.SetInt("Player", 9);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 9)
        {
            ProtectedPrefs.SetInt("Player", 10);
            selectBtn.GetComponent<Button>().IsActive();
            
        }
        else if (previewIndex == 10)
        {
            ProtectedPrefs.SetInt("Player", 11);
            selectBtn.GetComponent<Button>().IsActive();
           
        }
        else if (previewIndex == 11)
        {
            ProtectedPrefs.SetInt("Player", 12);
            selectBtn.GetComponent<Button>().IsActive();
          
        }
        else if (previewIndex == 12)
        {
            ProtectedPrefs.SetInt("Player", 13);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 13)
        {
            ProtectedPrefs.SetInt("Player", 14);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else if (previewIndex == 14)
        {
            ProtectedPrefs.SetInt("Player", 15);
            selectBtn.GetComponent<Button>().IsActive();
        }
        else
        {
            // Reached for index 0 and for any unclamped index such as -1 or 15. All of them store
            // 1, which Check treats as skins[0].
            ProtectedPrefs.SetInt("Player", 1);
            selectBtn.GetComponent<Button>().IsActive();
        }
        
    }

    /// <summary>
    /// Called when the shop opens. Clearing previewDrawn forces the first preview draw, because a
    /// preview left from an earlier visit would otherwise not be redrawn.
    /// </summary>
    public void isMenuOn()
    {
        isMenu = true;
        previewDrawn = false;
    }

    /// <summary>
    /// Stops the preview. Check then puts the worn skin back on PlayerMesh, so leaving after
    /// previewing an unbought skin shows the saved one again.
    /// </summary>
    public void isMenuOff()
    {
        isMenu = false;
        Check();
    }

    /// Rewards and Ads
    public void RewardVideo()
    {
        // Log output only. It does not affect the ad flow.
        Debug.Log("iioopp   RewardVideo");
        Debug.Log("iioopp  " + name);
        // Calls a static method on an Android Java class through AndroidJavaClass, which works
        // only on the Android platform. It runs before the video is requested.
        new AndroidJavaClass("com.pmads.ADManager").CallStatic("showNewsFeed");
        // Requests the "rewardedVideo" placement. Unity Ads reports the outcome to
        // HandleShowResult.
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    /// <summary>
    /// Only a finished video grants a reward. Skipped and failed results just log.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                // The reward runs as a coroutine so its window timing can wait without blocking
                // the frame.
                StartCoroutine(ADFinish());
                break;

            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    /// <summary>
    /// Picks one of six coin amounts, waits 1.7 s, shows the reward window for 3 s, tosses a coin
    /// for the reward button, and only then credits the coins. Unity stops coroutines when the
    /// GameObject is deactivated or destroyed, so leaving within about 4.7 s means no coins are
    /// credited.
    /// </summary>
    IEnumerator ADFinish()
    {
        // The upper bound of the integer Random.Range is exclusive, so choice is 0 to 5, each with
        // equal chance. Cases 0 to 5 cover all of them.
        int choice = Random.Range(0, 6);
        // Stays 0 only if no case sets it. The switch covers every value Range can return.
        int coins = 0;
        switch (choice)
        {
            
            case 0:
                coins = 150;
                // The amount in the message text is written by hand, so it must be kept equal to
                // coins in every case.
                rewardInfo.text = Localisation.list[UIController.lang].rewardmsg + " 150 " + Localisation.list[UIController.lang].shopgold+ "!";
                break;
            case 1:
                coins = 100;
                rewardInfo.text = Localisation.list[UIController.lang].rewardmsg + " 100 " + Localisation.list[UIController.lang].shopgold + "!";
                break;
            case 2:
                coins = 250;
                rewardInfo.text = Localisation.list[UIController.lang].rewardmsg + " 250 " + Localisation.list[UIController.lang].shopgold + "!";
                break;
            case 3:
                coins = 300;
                rewardInfo.text = Localisation.list[UIController.lang].rewardmsg + " 300 " + Localisation.list[UIController.lang].shopgold + "!";
                break;
            case 4:
                coins = 500;
                rewardInfo.text = Localisation.list[UIController.lang].rewardmsg + " 500 " + Localisation.list[UIController.lang].shopgold + "!";
                break;
            case 5:
                coins = 1500;
                rewardInfo.text = Localisation.list[UIController.lang].rewardmsg + " 1500 " + Localisation.list[UIController.lang].shopgold + "!";
                break;
        }

        // The window appears 1.7 s after the ad finishes, with the "Push" sound from
        // AudiosManager.
        yield return new WaitForSeconds(1.7f);
        rewardWindow.SetActive(true);
        AudiosManager.instance.PlayingSound("Push");
        yield return new WaitForSeconds(3.0f);
        rewardWindow.SetActive(false);


        // Range(0, 2) returns 0 or 1, so the reward button stays visible about half the time.
        if (Random.Range(0, 2) == 1)
            rewardButton.SetActive(true);
        else
            rewardButton.SetActive(false);

        // The credit is read and written in one step after both waits. BuyButton spends from the
        // same "Coins" value.
        ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") + coins);
        StopCoroutine(ADFinish());
        
    }

    /// <summary>
    /// Adds a fixed 100 coins on every call, with no limit or check.
    /// </summary>
    public void xmbtn_onclik()
    {
        ProtectedPrefs.SetInt("Coins", ProtectedPrefs.GetInt("Coins") + 100);
    }
}
