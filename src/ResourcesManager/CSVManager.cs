/*
 * Loads a CSV table identified by a TOS.CsvId, first from an asset bundle and, if that yields
 * nothing, from Resources. TOS.Common.GetPath.CsvScripts supplies the path, with a flag choosing
 * its bundle or Resources form. The Binary id is parsed as binary data; every other id is read as
 * TextAsset text and parsed as a stream. Callers reach Load through a lazily created singleton.
 */
using UnityEngine;

namespace ResourcesManager
{
    public class CSVManager
    {
        private static CSVManager _instance = null;

        public CSVManager() { }

        public static CSVManager instance
        {
            get
            {
                // Stays null until Core.expansionLoaded is true, so earlier callers get null and
                // the instance is built on a later access.
                if ( _instance == null && Core.expansionLoaded )
                {
                    _instance = new CSVManager();
                    _instance._Init();
                }
                return _instance;
            }
        }

        private void _Init()
        {

        }

        public OBDEZA.MCSVFile Load( TOS.CsvId csvId )
        {
            AssetBundle bDLL = BundleManager.Load( _GetResourcesName( csvId, true ) );
            OBDEZA.MCSVFile info = null;
            if ( bDLL != null )
            {
                if ( csvId == TOS.CsvId.Binary )
                {
                    info = OBDEZA.MCSVFile.LoadBinaryFromBundle( bDLL );
                }
                else
                {
                    TextAsset textAsset = bDLL.mainAsset as TextAsset;
                    if( textAsset != null )
                    {
                        info = OBDEZA.MCSVFile.LoadStream( textAsset.text );
                    }
                }
                
                // Unload(false) releases the bundle but keeps assets already taken from it, so the
                // parsed data stays usable.
                bDLL.Unload( false );
            }
            // Reached when the bundle was missing, held no TextAsset, or parsing returned null.
            if ( info == null )
            {
                if ( csvId == TOS.CsvId.Binary )
                {
                    info = OBDEZA.MCSVFile.LoadBinary( _GetResourcesName( csvId, false ) );
                }
                else
                {
                    TextAsset textAsset = Resources.Load( _GetResourcesName( csvId, false ), typeof( TextAsset ) ) as TextAsset;
                    if ( textAsset != null )
                    {
                        info = OBDEZA.MCSVFile.LoadStream( textAsset.text );
                        // The text is already parsed, so the asset can be released.
                        Resources.UnloadAsset( textAsset );
                    }
                }
            }

            return info;
        }

        private static string _GetResourcesName( TOS.CsvId csvId, bool isBundle = false )
        {
            return TOS.Common.GetPath.CsvScripts( csvId, isBundle );
        }
    }
}
