/*
 * Drives start-up loading from HandleInput rather than Update. It can first wait for a storage
 * selection, then loads six post-process presets once, registers the scenes, loads fonts, sprites
 * and sounds, and hands over to scene 0 through PauseScreen.Show. Draw only clears the screen to
 * black.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

public sealed class LoadingScreen : Screen
{
   public LoadingScreen()
   {
      SetTransitionOnTime(TimeSpan.FromSeconds(1.5));
      SetTransitionOffTime(TimeSpan.FromSeconds(0.5));
   }
   public override void LoadContent()
   {
      // The content manager is created once and reused if LoadContent runs again.
      if (this.content == null)
      {
         this.content = new ContentManager(((GameComponent)this.ScreenManager()).Game.Services, ResourceStrings.GetString(1092265059));
      }
   }
   public override void UnloadContent()
   {
      this.content.Unload();
   }
   public override void Update(GameTime gameTime, Boolean otherScreenHasFocus, Boolean coveredByOtherScreen)
   {
      base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
      this.IsActive();
   }
   public override void HandleInput(InputState input)
   {
      if (input == null)
      {
         throw new ArgumentNullException(ResourceStrings.GetString(1092265041));
      }
      // When storage is in use, BeginStorageSelect is tried on each call until it succeeds; after
      // that, EndStorageSelect is polled until it returns a non-zero count.
      if (GameState.useStorage && !this.storageSelected && GameUtilities.BeginStorageSelect())
      {
         this.storageSelected = true;
      }
      if (this.storageSelected && this.storageCount == 0)
      {
         this.storageCount = GameUtilities.EndStorageSelect();
      }
      // loadStarted makes the load run only once. With storage off it runs on the first input
      // call; with storage on, only after a non-zero count.
      if (!this.loadStarted && (this.storageSelected && GameState.useStorage && this.storageCount != 0 || !GameState.useStorage))
      {
         // Six presets are appended to the shared list, and the first one is applied.
         PostProcessSettings.All.Add(new PostProcessSettings(ResourceStrings.GetString(1092266457), 0.25f, 4f, 1.25f, 1f, 1f, 1f));
         PostProcessSettings.All.Add(new PostProcessSettings(ResourceStrings.GetString(1092266447), 0f, 3f, 1f, 1f, 1f, 1f));
         PostProcessSettings.All.Add(new PostProcessSettings(ResourceStrings.GetString(1092266432), 0.5f, 8f, 2f, 1f, 0f, 1f));
         PostProcessSettings.All.Add(new PostProcessSettings(ResourceStrings.GetString(1092266418), 0.25f, 4f, 2f, 1f, 2f, 0f));
         PostProcessSettings.All.Add(new PostProcessSettings(ResourceStrings.GetString(1092266402), 0f, 2f, 1f, 0.1f, 1f, 1f));
         PostProcessSettings.All.Add(new PostProcessSettings(ResourceStrings.GetString(1092266385), 0.5f, 2f, 1f, 1f, 1f, 1f));
         GameState.Window.postProcess.SetSettings(PostProcessSettings.All[0]);
         // Screens.Scenes is indexed below, so registration has to come first.
         Screens.RegisterScenes();
         Fonts.LoadFonts();
         SpriteLibrary.LoadSprites();
         SpriteRegistry.Initialize();
         SoundLibrary.LoadSounds();
         // Checked only when prompting is on and exactly one storage was reported.
         if (GameState.promptStorage)
         {
             if (this.storageCount == 1)
             {
                 GameUtilities.GetConnectedStorageCount();
             }
         }
         ComponentLogger screenManager = this.ScreenManager();
         Boolean loadingIsSlow = true;
         PlayerIndex? controllingPlayer = default(PlayerIndex?);
         Screen[] screens = new Screen[1];
         screens[0] = Screens.Scenes[0];
         // Shows scene 0 with loading flagged as slow and no controlling player.
         PauseScreen.Show(screenManager, loadingIsSlow, controllingPlayer, screens);
         this.loadStarted = true;
      }
   }
   public override void Draw(GameTime gameTime)
   {
      this.ScreenManager().GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0f, 0);
   }
   #region Private data

   ContentManager content;


   Boolean loadStarted;

   Boolean storageSelected;
   Int32 storageCount;
   #endregion
}
