namespace Server.Data
{
    [System.Serializable]
    public class PopupBean
    {
        public PopupitemBean Title;
        public PopupitemBean Content;
        public PopupitemBean Button;
    }

    [System.Serializable]
    public class PopupitemBean
    {
        public string EN;
        public string DE;
        public string FR;
        public string IT;
        public string ES;
        public string NL;
        public string DK;

        // the text in the language being played (ShareClass.languageNow, ReadPuzzle's order)
        public string getValue()
        {
            string[] values = {EN, DE, FR, IT, ES, NL, DK};
            return values[ShareClass.languageNow];
        }
    }
}
