/*
 * Reads and writes the game's settings, and a list of name, timestamp and score entries, as an XML
 * file in a storage container on GameState.storageDevice. Saving makes a fresh eight-character
 * key, stores it encrypted under GameSettings.LocalizedTitle, and encrypts each entry and each of
 * thirty settings with that key. Loading reverses this: it decrypts the key first and then every
 * value with it. The order in which SaveGame adds settings must match the indices LoadGame reads
 * them from, and both use the same separator string to join and split entries. Both paths open the
 * container by waiting on the asynchronous call, so they block the calling thread.
 */
namespace FPS_Trainer_rebuild
{
    public sealed class StorageSystem
    {
        /// <summary>
        /// Deserialize the data
        /// </summary>
        public int Load()
        {
            // Uses the same resource name as Save, so Load reads back the file Save wrote.
            return LoadGame(ResourceStrings.GetString(1092268719));
        }

        /// <summary>
        /// Deserialize the data
        /// </summary>
        public int LoadGame(string File)
        {
            // The container is opened synchronously: WaitOne blocks until BeginOpenContainer
            // finishes, and only then is EndOpenContainer called with the same result.
            System.IAsyncResult result = GameState.storageDevice.BeginOpenContainer(ResourceStrings.GetString(1092268700), null, null);

            result.AsyncWaitHandle.WaitOne();

            Microsoft.Xna.Framework.Storage.StorageContainer container = GameState.storageDevice.EndOpenContainer(result);

            result.AsyncWaitHandle.Close();

            // SaveGame appends the same resource suffix, so both paths name the same file.
            string filename = File + ResourceStrings.GetString(1092268677);

            // Check to see whether the save exists.

            if (!container.FileExists(filename))
            {
                // If not, dispose of the container and return.
                container.Dispose();
                // A return of 0 means no save file was found and nothing in GameSettings was
                // changed; the container is already disposed by this point.
                return 0;
            }

            // Open the file.

            System.IO.Stream stream = container.OpenFile(filename, System.IO.FileMode.Open);

            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SaveGameData));

            // DTD content is ignored and no resolver is set, so the reader fetches no external
            // entities while parsing the file.
            System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null };

            // Parsing is outside the try blocks, so malformed XML throws to the caller instead of
            // returning, after the file and the container are closed.
            SaveGameData savegame;
            try
            {
                savegame = (SaveGameData)serializer.Deserialize(System.Xml.XmlReader.Create(stream, readerSettings));
            }
            finally
            {
                stream.Close();
                container.Dispose();
            }

            // The key, the entries and the settings each sit in their own try block, and every
            // catch is empty, so the method still returns 1 after a failure. If the key itself
            // cannot be decrypted, no entries or settings are read at all.
            try // Saved key
            {
                // Decrypt key
                string KEY = Decryptor.DecryptText(savegame.key, GameSettings.LocalizedTitle);
                // Entries are appended to the three lists without clearing them first, so calling
                // LoadGame twice adds the same entries again.
                foreach (string item in savegame.Pages)
                {
                    try
                    {
                        // Each entry is decrypted with the key from the file. An entry that fails
                        // to decrypt or convert is skipped by the empty catch, and the loop moves
                        // on to the next one.
                        var entry = Decryptor.DecryptText(item, KEY);
                        var regex = new System.Text.RegularExpressions.Regex(ResourceStrings.GetString(1092268670));
                        // The pattern comes from the same resource string that SaveGame places
                        // between label, timestamp and index, so a well-formed entry splits into
                        // exactly three parts. A label that itself contains a match of the pattern
                        // gives more than three parts, and that entry is skipped.
                        var parts = regex.Split(entry);
                        if (parts.Length == 3)
                        {
                            // All three parts are converted before any list is touched, so an
                            // entry is added to Labels, Timestamps and Indices together or to none
                            // of them.
                            var timestamp = System.Convert.ToDateTime(parts[1]);
                            var name = parts[0];
                            int score = System.Convert.ToInt32(parts[2]);
                            GameSettings.Labels.Add(name);
                            GameSettings.Timestamps.Add(timestamp);
                            GameSettings.Indices.Add(score);
                        }
                    }
                    catch
                    {

                    }

                }
                try
                {
                    // Settings are read by fixed index, in the order SaveGame wrote them. The
                    // first one that is missing or fails to decrypt or convert ends the block.
                    // Settings before it keep their newly loaded values, and the later ones keep
                    // whatever they held before.
                    GameSettings.FlagAlpha = System.Convert.ToBoolean(Decryptor.DecryptText(savegame.Settings[0], KEY));
                    GameSettings.FlagBeta = System.Convert.ToBoolean(Decryptor.DecryptText(savegame.Settings[1], KEY));
                    GameSettings.FlagGamma = System.Convert.ToBoolean(Decryptor.DecryptText(savegame.Settings[2], KEY));
                    GameSettings.CounterAlpha = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[3], KEY));
                    GameSettings.CounterBeta = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[4], KEY));
                    GameSettings.CounterGamma = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[5], KEY));
                    GameSettings.CounterDelta = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[6], KEY));
                    GameSettings.CounterEpsilon = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[7], KEY));
                    GameSettings.CounterZeta = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[8], KEY));
                    GameSettings.CounterEta = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[9], KEY));
                    GameSettings.CounterTheta = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[10], KEY));
                    GameSettings.CounterIota = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[11], KEY));
                    GameSettings.TimeAttackTarget = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[12], KEY));
                    GameSettings.TimeAttackScaleEnabled = System.Convert.ToBoolean(Decryptor.DecryptText(savegame.Settings[13], KEY));
                    GameSettings.TimeAttackScaleStart = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[14], KEY));
                    GameSettings.TimeAttackScaleEnd = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[15], KEY));
                    GameSettings.TimeAttackRotationEnabled = System.Convert.ToBoolean(Decryptor.DecryptText(savegame.Settings[16], KEY));
                    GameSettings.TimeAttackRotationStart = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[17], KEY));
                    GameSettings.TimeAttackRotationEnd = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[18], KEY));
                    GameSettings.TimeAttackAlphaEnabled = System.Convert.ToBoolean(Decryptor.DecryptText(savegame.Settings[19], KEY));
                    GameSettings.TimeAttackAlphaStart = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[20], KEY));
                    GameSettings.TimeAttackAlphaEnd = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[21], KEY));
                    GameSettings.TimeAttackSpeedEnabled = System.Convert.ToBoolean(Decryptor.DecryptText(savegame.Settings[22], KEY));
                    GameSettings.TimeAttackSpeedStart = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[23], KEY));
                    GameSettings.TimeAttackSpeedEnd = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[24], KEY));
                    GameSettings.TimeAttackMoveEnabled = System.Convert.ToBoolean(Decryptor.DecryptText(savegame.Settings[25], KEY));
                    GameSettings.TimeAttackMoveThreshold = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[26], KEY));
                    GameSettings.TimeAttackTimeEnabled = System.Convert.ToBoolean(Decryptor.DecryptText(savegame.Settings[27], KEY));
                    GameSettings.TimeAttackTimeStart = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[28], KEY));
                    GameSettings.TimeAttackTimeEnd = System.Convert.ToInt32(Decryptor.DecryptText(savegame.Settings[29], KEY));
                    // Reached only when all thirty settings, indices 0 to 29, were read without an
                    // exception.
                    GameSettings.IsDebugMode = true;
                }
                catch
                {

                }




            }
            catch
            {

            }
            // Returns 1 whenever the file existed and its XML parsed, even if no entry or setting
            // could be decrypted.
            return 1;
        }
        /// <summary>
        ///     Serialize the data
        /// </summary>
        public void Save()
        {
            // Writes under the same resource name that Load reads.
            SaveGame(ResourceStrings.GetString(1092268719));
        }

        /// <summary>
        ///     Serialize the data
        /// </summary>
        public void SaveGame(string File)
        {
            SaveGameData savegame = new SaveGameData();
            try
            {
                // Encrypt key
                string KEY = System.Convert.ToString(System.Guid.NewGuid());
                // Guid text in its default form is 36 characters with hyphens, so Substring(36 -
                // 8, 8) keeps characters 28 to 35, the last eight hex digits, as the key for this
                // save.
                KEY = KEY.Substring(KEY.Length - 8, 8);
                // The key is stored encrypted under GameSettings.LocalizedTitle, and LoadGame
                // decrypts it with that same title before it can read anything else.
                savegame.key = Encryptor.EncryptText(KEY, GameSettings.LocalizedTitle);
                savegame.Pages = new System.Collections.Generic.List<string>();
                for (int i = 0; i < GameSettings.Labels.Count; i++)
                {
                    try
                    {
                        // Each entry is the label, the timestamp and the index, joined by the
                        // separator resource string and encrypted with the key. If Timestamps or
                        // Indices is shorter than Labels, the index error is caught and that entry
                        // is left out.
                        savegame.Pages.Add(Encryptor.EncryptText(System.String.Concat(GameSettings.Labels[i], ResourceStrings.GetString(1092268670), GameSettings.Timestamps[i], ResourceStrings.GetString(1092268670), GameSettings.Indices[i]), KEY));
                    }
                    catch
                    {

                    }

                }
                savegame.Settings = new System.Collections.Generic.List<string>();
                try
                {
                    // The order of these thirty Add calls is the stored format: LoadGame reads
                    // Settings[0] to Settings[29] in exactly this order. A setting added, removed
                    // or moved here must change at the same index there. If an Add throws, the
                    // later settings are missing from the list, and LoadGame stops reading
                    // settings at the first missing index.
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.FlagAlpha), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.FlagBeta), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.FlagGamma), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.CounterAlpha), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.CounterBeta), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.CounterGamma), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.CounterDelta), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.CounterEpsilon), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.CounterZeta), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.CounterEta), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.CounterTheta), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.CounterIota), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackTarget), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackScaleEnabled), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackScaleStart), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackScaleEnd), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackRotationEnabled), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackRotationStart), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackRotationEnd), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackAlphaEnabled), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackAlphaStart), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackAlphaEnd), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackSpeedEnabled), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackSpeedStart), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackSpeedEnd), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackMoveEnabled), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackMoveThreshold), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackTimeEnabled), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackTimeStart), KEY));
                    savegame.Settings.Add(Encryptor.EncryptText(GameUtilities.ToText(GameSettings.TimeAttackTimeEnd), KEY));
                }
                catch
                {

                }

            }
            catch
            {

            }

            // Convert the reference to the
            // end user's selected StorageDevice
            // into an IAsyncResult by calling BeginOpenContainer.

            // Store the result returned from BeginOpenContainer
            // in an IAsyncResult.
            System.IAsyncResult result =
                GameState.storageDevice.BeginOpenContainer(ResourceStrings.GetString(1092268700), null, null);

            // Wait until the WaitHandle is signalled.
            result.AsyncWaitHandle.WaitOne();

            // Get the opened container by calling EndOpenContainer.
            Microsoft.Xna.Framework.Storage.StorageContainer container = GameState.storageDevice.EndOpenContainer(result);

            // Close the wait handle.
            result.AsyncWaitHandle.Close();

            // Add the filename to the end of the save game path.
            string filename = File + ResourceStrings.GetString(1092268677);

            // Check to see whether the save exists.
            if (container.FileExists(filename))
            {
                // Delete it so that we can create one fresh.
                container.DeleteFile(filename);
            }

            // Open the file.
            System.IO.Stream stream = container.CreateFile(filename);

            // Convert the object to XML data and put it in the stream.

            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SaveGameData));

            // Any earlier save was deleted above, so the file written here replaces it completely.
            serializer.Serialize(stream, savegame);

            // Close the file.
            stream.Close();

            // Dispose the container, to commit changes.
            container.Dispose();
        }

        /// <summary>
        /// XmlSerializer writes the public fields key, Pages and Settings, and all three hold
        /// encrypted text. In a default value the two list fields are null until SaveGame assigns
        /// them.
        /// </summary>
        [System.Serializable]
        public struct SaveGameData
        {
            /// <summary>
            ///     Encrypt-Save
            /// </summary>
            public string key;
            /// <summary>
            ///     Encrypt-Save
            /// </summary>
            public System.Collections.Generic.List<string> Pages;
            /// <summary>
            ///     Encrypt-Save
            /// </summary>
            public System.Collections.Generic.List<string> Settings;

        }
    }
}
