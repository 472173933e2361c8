/*
 * Keeps four file-name strings in static fields, written by instance save methods and read by
 * static getters. Because the fields are static, a name saved through any instance, including the
 * one from getInstance, is what every getter returns. Before any save, each getter returns null.
 */
namespace BRAVOLIA.Helper
{
    class mWheelFileName
    {
        private static string mFxProFileName;

        private static string mFxFileName;

        private static string mGtFileName;

        private static string mGtsFileName;

        private static  mWheelFileName instance;

        public mWheelFileName() { }

        public static string onGetFxProFileName()
        {
            return mFxProFileName;
        }

        public void onSaveFxProFileName(string name)
        {
            mFxProFileName = name;
        }

        public static string onGetFxFileName()
        {
            return mFxFileName;
        }

        public void onSaveFxFileName(string name)
        {
            mFxFileName = name;
        }

        public static string onGetGtFileName()
        {
            return mGtFileName;
        }

        public void onSaveGtFileName(string name)
        {
            mGtFileName = name;
        }

        public static string onGetGtsFileName()
        {
            return mGtsFileName;
        }

        public void onSaveGtsFileName(string name)
        {
            mGtsFileName = name;
        }

        public static mWheelFileName getInstance() 
        {
            // Creates the shared instance on the first call; later calls return that same object.
            if (null == instance) 
            {
                instance = new mWheelFileName();
            }

            return instance;
        }
    }
}
