/// <summary>
/// Holds slash-separated hierarchy paths as public string constants, each rooted at either "UI
/// Root" or "Main Camera". Most lead from "UI Root/Camera" into a named panel and then to a button
/// or other child, so one string fixes a whole chain of names. Because each is a const, its text is
/// copied at compile time into the code that uses it. Renaming any node in the hierarchy means
/// editing every path that passes through it.
/// </summary>
public class PathData
{
    public const string uiCamera = "UI Root/Camera";

    public const string uiM = "UI Root";

    /// <summary>
    /// Holds the same text as uiCamera, so both name the same node, yet each can be changed on its
    /// own.
    /// </summary>
    public const string networkConnect = "UI Root/Camera";

    /// <summary>
    /// The four border paths differ only in their last segment, and all sit under Main
    /// Camera/CameraBorder rather than under UI Root.
    /// </summary>
    public const string cameraBorderLeft = "Main Camera/CameraBorder/Left";
    public const string cameraBorderRight = "Main Camera/CameraBorder/Right";
    public const string cameraBorderUp = "Main Camera/CameraBorder/Up";
    public const string cameraBorderDown = "Main Camera/CameraBorder/Down";

    /// <summary>
    /// The direction and fire buttons sit under Panel_GameMenu/Buttons, while the pause and start
    /// buttons further down sit directly under Panel_GameMenu.
    /// </summary>
    public const string buttonLeft = "UI Root/Camera/Panel_GameMenu/Buttons/ButtonLeft";
    public const string buttonRight = "UI Root/Camera/Panel_GameMenu/Buttons/ButtonRight";
    public const string buttonUp = "UI Root/Camera/Panel_GameMenu/Buttons/ButtonUp";
    public const string buttonDown = "UI Root/Camera/Panel_GameMenu/Buttons/ButtonDown";
    public const string buttonOpenFire = "UI Root/Camera/Panel_GameMenu/Buttons/ButtonFire";


    #region XuNi

    public const string overGUI = "UI Root/Camera/Panel_Over";//失败界面

    public const string ciBaoTaGUI = "UI Root/Camera/Panel_CiBaoTa";//辞宝塔界面

    #endregion

    public const string friendlyPromptGUIYes = "UI Root/Camera/Panel_FriendlyPrompt/ButtonYes";


    public const string rankListGUIBack = "UI Root/Camera/Panel_RankList/ButtonBack";

    public const string rankListGUIStart = "UI Root/Camera/Panel_RankList/ButtonStart";

    public const string rankListGUILogout = "UI Root/Camera/Panel_RankList/ButtonLogout";

    public const string rankListGUITank = "UI Root/Camera/Panel_RankList/ButtonTank";
    
    
    
    public const string levelSelectGUIGuide01 = "UI Root/Camera/Panel_LevelSelect/Guide/Guide01";

    public const string levelSelectGUIStart = "UI Root/Camera/Panel_LevelSelect/ButtonStart";

        
    
    public const string tankGUIGoldAdd = "UI Root/Camera/Panel_Tank/Gold/Button";

    public const string tankGUIDiamondAdd = "UI Root/Camera/Panel_Tank/Diamond/Button";
    
    
    
    public const string upgradeGUIBack = "UI Root/Camera/Panel_Upgrade/ButtonBack";

    public const string upgradeGUIGoldAdd = "UI Root/Camera/Panel_Upgrade/Gold/Button";

    public const string upgradeGUIDiamondAdd = "UI Root/Camera/Panel_Upgrade/Diamond/Button";

    /// <summary>
    /// Sits four levels below the panel, deeper than the panel's other buttons, so renaming
    /// UpgradeInfo or NextInfo affects only this path.
    /// </summary>
    public const string upgradeGUIUpgrade = "UI Root/Camera/Panel_Upgrade/UpgradeInfo/NextInfo/Buy";
    
    
    
    public const string propGUIBack = "UI Root/Camera/Panel_Prop/Container_down/ButtonBack";

    public const string propGUIGoldAdd = "UI Root/Camera/Panel_Prop/Gold/Button";

    public const string propGUIDiamondAdd = "UI Root/Camera/Panel_Prop/Diamond/Button";

    public const string propGUIStart = "UI Root/Camera/Panel_Prop/Container_down/ButtonStart";
    
    
    
    public const string gameGUIPause = "UI Root/Camera/Panel_GameMenu/ButtonPause";

    public const string gameGUIStart = "UI Root/Camera/Panel_GameMenu/ButtonStart";
    
    


    public const string pauseGUIContinue = "UI Root/Camera/Panel_Pause/ButtonContinue";

    public const string pauseGUIQuit = "UI Root/Camera/Panel_Pause/ButtonQuit";

    public const string pauseGUIMusic = "UI Root/Camera/Panel_Pause/ButtonMusic";

    public const string pauseGUISound = "UI Root/Camera/Panel_Pause/ButtonSound";

    public const string reviveGUIRevive = "UI Root/Camera/Panel_Revive/Buy";




    public const string shopGUIBack = "UI Root/Camera/Panel_Shop/Container/ButtonBack";

    /// <summary>
    /// The shop paths differ only in the item number. The segment before it is " item N" with a
    /// leading space, which is part of the string and must match character for character.
    /// </summary>
    public const string shopGUIButton00 = "UI Root/Camera/Panel_Shop/Container/Scroll View/ item 0/Buy";

    public const string shopGUIButton01 = "UI Root/Camera/Panel_Shop/Container/Scroll View/ item 1/Buy";

    public const string shopGUIButton02 = "UI Root/Camera/Panel_Shop/Container/Scroll View/ item 2/Buy";

    public const string shopGUIButton03 = "UI Root/Camera/Panel_Shop/Container/Scroll View/ item 3/Buy";

    public const string shopGUIButton04 = "UI Root/Camera/Panel_Shop/Container/Scroll View/ item 4/Buy";

    public const string shopGUIButton05 = "UI Root/Camera/Panel_Shop/Container/Scroll View/ item 5/Buy";

    public const string shopGUIButton06 = "UI Root/Camera/Panel_Shop/Container/Scroll View/ item 6/Buy";

    /// <summary>
    /// Extends the ciBaoTaGUI path by one segment, so renaming Panel_CiBaoTa means editing both
    /// constants.
    /// </summary>
    public const string ciBaoTaGUIJianZao = "UI Root/Camera/Panel_CiBaoTa/ButtonBuild";//辞宝塔界面
}
