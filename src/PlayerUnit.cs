/*
 * A MenuButton2 of Category 19 that registers itself in the current scene when created and reacts
 * to button 1 and the mouse position in OnEnter. If it is created after the scene's first frame,
 * it starts itself, because the scene's own start dispatch has already run.
 */
using System;
using Microsoft.Xna.Framework;

public sealed class PlayerUnit : MenuButton2
{
   public PlayerUnit(Vector2 position)
      : base(position)
   {
   }
   public PlayerUnit(Vector2 position, Int32 id)
      : base(position, id)
   {
   }
   public override void OnCreated()
   {
      // The start position is copied into X and Y and then into Radius, Weight, Deceleration and
      // TurnRate; the last two match the position GameplayScreen2 records in them at the end of
      // each frame.
      this.Category = 19;
      this.Priority = 0;
      this.Label = ResourceStrings.GetString(1092269972);
      this.SetFrame(12);
      this.SetFrameOverride(-1);
      this.Visible = false;
      this.FrameStep = 1f;
      this.X = this.Position.X;
      this.Y = this.Position.Y;
      this.Radius = this.X;
      this.Weight = this.Y;
      this.Deceleration = this.X;
      this.TurnRate = this.Y;
      this.Solid = false;
      this.Animated = true;
      for (Int32 i = 0; i < this.Slots.Length; i++)
      {
         this.Slots[i] = 0;
      }
      GameState.currentScene.TileList.Add(this);
      // Kept both in Bridges, the Category 19 list, and in Cannons, the list of MenuButton2
      // objects.
      GameState.currentScene.Bridges.Add(this);
      GameState.currentScene.Cannons.Add(this);
      // IsLoaded is set by the scene's first active Update. After that the scene's start dispatch
      // does not run again, so the object starts itself here.
      if (GameState.currentScene.IsLoaded)
      {
         this.OnStart(-1, false);
         this.IsMoving = true;
      }
   }
   public override void OnStart(Int32 eventId, Boolean inherited)
   {
      if (eventId == -1 || eventId == 0)
      {
         this.Caption = ResourceStrings.GetString(1092270027);
         this.Variant = 9;
         base.OnStart(0, true);
      }
   }
   /// <summary>
   /// eventId of -1 runs every check below. Any other value runs only the matching block.
   /// </summary>
   public override void OnEnter(Int32 eventId, Boolean inherited)
   {
      if (eventId == -1 || eventId == 56)
      {
         if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible())
         {
            base.OnEnter(56, true);
         }
      }
      if (eventId == -1 || eventId == 7)
      {
         // Block 7 needs button 1 released with the mouse visible and over this object. Base
         // handling runs in either case, while selection, the footer text and scene index 2 are
         // set only when IsPressed.
         if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
         {
            if (this.IsPressed)
            {
               this.IsSelected = true;
               GameSettings.LocalizedFooter = ResourceStrings.GetString(1092269064);
               MouseHelper.SetCurrentSceneIndex(2);
            }
            base.OnEnter(7, true);
         }
      }
      if (eventId == -1 || eventId == 53)
      {
         if (GameUtilities.IsPadButtonPressed(1))
         {
            base.OnEnter(53, true);
         }
      }
      if (eventId == -1 || eventId == 4)
      {
         if (GameUtilities.IsPadButtonPressed(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY))
         {
            base.OnEnter(4, true);
         }
      }
   }
   public override void OnCollide(Int32 eventId, Boolean inherited)
   {
      if (eventId == -1 || eventId == 0)
      {
         base.OnCollide(0, true);
         // Requires at least one entry in Doors. Animated can only be turned off here, and it
         // stays on only while that first entry's selectedIndex is 19.
         if (this.Animated && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
         {
            this.Animated = GameState.currentScene.Doors[0].selectedIndex == 19;
         }
      }
   }
}
