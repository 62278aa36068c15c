/*
 * Picks one of four display languages from the device's system language and fills static string
 * fields with GUI labels and help text. Initialize must run before any field is read, because
 * every field stays null until then. Korean devices get Korean labels and help. Chinese (any
 * variant) and Japanese devices get their own help text with English labels, and every other
 * language falls back to English for both. The chosen language is kept in m_nLocalize.
 */
using UnityEngine;

public static class LanguageManager
{
    /// <summary>
    /// Values follow declaration order from 0, so ENGLISH is 1, CHINEES 2 and JAPNEES 3.
    /// </summary>
    public enum LOCALIZE { KOREAN = 0, ENGLISH, CHINEES, JAPNEES };

    /// <summary>
    /// Written only by Initialize; the switch there reads it back to choose which Init_ methods
    /// run.
    /// </summary>
    public static LOCALIZE m_nLocalize;
    /// <summary>
    /// Button and title labels, filled by Init_GUI_K or Init_GUI_E.
    /// </summary>
    public static string STR_GUI_START;
    public static string STR_GUI_REPLAY;
    public static string STR_GUI_CONTINUE;
    public static string STR_GUI_BEST_SCORE;
    public static string STR_GUI_PLAY_SCORE;
    public static string STR_GUI_BACK_MAIN;
    public static string STR_GUI_OK;
    public static string STR_GUI_CANCEL;
    public static string STR_GUI_HELP;
    public static string STR_GUI_CREDIT;

    /// <summary>
    /// Help-screen entries, filled by one Init_Help_ method; the ● entries describe a control and
    /// the ★ entries add a condition or a tip.
    /// </summary>
    public static string STR_HELP_RUN;
    public static string STR_HELP_JUMP;
    public static string STR_HELP_CLIMB;
    public static string STR_HELP_CLIMB_2;
    public static string STR_HELP_ENEMY;
    public static string STR_HELP_ARCON;

    public static void Initialize()
    {
        // The checks run in order and the first match wins; any language not listed, such as
        // French, reaches the English branch.
        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            LanguageManager.m_nLocalize = LOCALIZE.KOREAN;
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)
            || Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)
            || Application.systemLanguage.Equals(SystemLanguage.ChineseTraditional)
            )
        {
            LanguageManager.m_nLocalize = LOCALIZE.CHINEES;
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.Japanese))
        {
            LanguageManager.m_nLocalize = LOCALIZE.JAPNEES;
        }
        else
        {
            LanguageManager.m_nLocalize = LOCALIZE.ENGLISH;
        }

        // Every LOCALIZE value has a case, so each string field is set after this switch. A device
        // set to Japanese, for example, runs Init_Help_J then Init_GUI_E, showing Japanese help
        // under English buttons.
        switch (LanguageManager.m_nLocalize)
        {
            case LOCALIZE.KOREAN:
                Init_Help_K();
                Init_GUI_K();
                break;

            case LOCALIZE.CHINEES:
                Init_Help_C();
                Init_GUI_E();
                break;

            case LOCALIZE.JAPNEES:
                Init_Help_J();
                Init_GUI_E();
                break;

            case LOCALIZE.ENGLISH:
                Init_Help_E();
                Init_GUI_E();
                break;
        }
    }

    /// <summary>
    /// Each \n splits an entry across two on-screen lines.
    /// </summary>
    private static void Init_Help_K()
    {
        STR_HELP_RUN = "●화면 아래를 터치하면\n다람쥐가 앞으로 뛰어갑니다.";
        STR_HELP_JUMP = "●화면 중간을 터치하거나\n버튼을 누르면 다람쥐가 점프합니다.";
        STR_HELP_CLIMB = "●화면 위를 터치하거나\n버튼을 누르면 다람쥐가 나무위로 올라갑니다.";
        STR_HELP_CLIMB_2 = "★다람쥐가 나무 아래 있을 때만 가능합니다.";
        STR_HELP_ENEMY = "●다람쥐가 진흙에 빠지거나, 늑대 혹은\n호랑이에게 잡힐 경우 게임오버가 됩니다.";
        STR_HELP_ARCON = "★도토리를 획득하여 높은 점수를 기록하세요.";
    }

    private static void Init_Help_C()
    {
        STR_HELP_RUN = "●触摸屏幕下方\n松鼠就会向前跑";
        STR_HELP_JUMP = "●触摸屏幕中间/按一下按钮\n松鼠就会跳起来";
        STR_HELP_CLIMB = "●触摸屏幕上方/按一下按钮\n松鼠就会跳到树上";
        STR_HELP_CLIMB_2 = "★只有松鼠在树下时才可以";
        STR_HELP_ENEMY = "●松鼠掉入淤泥\n被狼或老虎抓住时游戏就会结束";
        STR_HELP_ARCON = "★获取橡子得高分";
    }

    private static void Init_Help_J()
    {
        STR_HELP_RUN = "●画面の下をタッチすると\nリスが前へ走ります。";
        STR_HELP_JUMP = "●画面中央をタッチ/ボタンを押すと\nリスがジャンプします。";
        STR_HELP_CLIMB = "●画面の上をタッチ/ボタンを押すと\nリスが木の上に登ります。";
        STR_HELP_CLIMB_2 = "★リスが木の下にいる時だけ可能です。";
        STR_HELP_ENEMY = "●リスが泥に入ったり\n狼又は虎に捕まる場合ゲームオーバーとなります。";
        STR_HELP_ARCON = "★どんぐりをゲットしてハイスコアを記録してください。";
    }

    private static void Init_Help_E()
    {
        STR_HELP_RUN = "●Touch the bottom of the screen\n to make the squirrel run.";
        STR_HELP_JUMP = "●If you touch the middle of the screen\n or press the button, the squirrel jumps.";
        STR_HELP_CLIMB = "●If you touch the top of the screen\n or press the button, the squirrel goes up to the tree.";
        STR_HELP_CLIMB_2 = "★ It's possible only when the squirrel is under the tree.";
        STR_HELP_ENEMY = "● If the squirrel falls down in the mud\n or is catched by a wolf or a tiger, the game is over.";
        STR_HELP_ARCON = "★Collect acorns and get high scores.";
    }

    private static void Init_GUI_K()
    {
        STR_GUI_START = "시작하기";
        STR_GUI_REPLAY = "다시 하기";
        STR_GUI_CONTINUE = "계속 하기";
        STR_GUI_BEST_SCORE = "최고 점수";
        STR_GUI_PLAY_SCORE = "이번 게임 점수";
        STR_GUI_BACK_MAIN = "시작 화면으로\n돌아갑니다.";
        STR_GUI_OK = "확인";
        STR_GUI_CANCEL = "취소";
        STR_GUI_HELP = "도움말";
        STR_GUI_CREDIT = "만든이";
    }

    /// <summary>
    /// Shared by the English, Chinese and Japanese branches, so changing a label here changes it
    /// for all three.
    /// </summary>
    private static void Init_GUI_E()
    {
        STR_GUI_START = "START";
        STR_GUI_REPLAY = "REPLAY";
        STR_GUI_CONTINUE = "CONTINUE";
        STR_GUI_BEST_SCORE = "BEST SCORE";
        STR_GUI_PLAY_SCORE = "PLAY SCORE";
        STR_GUI_BACK_MAIN = "Return to Main";
        STR_GUI_OK = "YES";
        STR_GUI_CANCEL = "NO";
        STR_GUI_HELP = "HELP";
        STR_GUI_CREDIT = "CREDIT";
    }
}
