namespace TOSProfiler
{
	/**
	Purpose
	: We want to track performance of key points in our game.

	*/
    public class TestScenario
    {
        /**
            Naming Rule 
           
            TypeOfScene_Status_Modifier

            ex) ScreenName : BattleScene
            ex) ScreenName_Modifier : BattleScene_GoToRaid
            ex) ScreenName_Status_TimeModifier2_InformationModifier3_(Op) : BattleScene_Enter_NoMorePreLoad_A001_(After)
        */
        public enum Name
        {
            Profiler_Waiting_For_Event,
            Touch_To_Start,
            Register_Account_Page,
            Start_Download_Patch,
            Finish_Download_Patch,
            Loaded_DLC_List,
            Finish_Download_DLC,
            World_Map,
            Play_Confirm,
            Clear_Game_Tip_box,
            Result_Panel,
            Enter_Battle,
            Boss_Battle
        }
    }
}
