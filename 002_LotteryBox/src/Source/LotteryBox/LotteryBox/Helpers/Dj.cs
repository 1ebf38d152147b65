namespace LotteryBox.Helpers
{
    public static class Dj
    {

        public static void PlayEffect(string fileName,float volume)
        {
        }

        public static void PlayAmbient(string fileName)
        {
           
        }

        public static void StopAmbientSound()
        {
          
        }

    }
}
