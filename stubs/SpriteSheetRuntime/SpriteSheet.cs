// Stand-in for the SpriteSheetRuntime library, which is not part of this source.
// A sprite sheet is one texture; the game computes its own frame rectangles from it.
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheetRuntime
{
	public class SpriteSheet
	{
		public Texture2D Texture;

		public SpriteSheet(Texture2D texture)
		{
			Texture = texture;
		}
	}

	/// <summary>
	/// Reads a sprite sheet from an .xnb file: the sheet's texture, written as a nested object.
	/// </summary>
	public class SpriteSheetReader : ContentTypeReader<SpriteSheet>
	{
		protected override SpriteSheet Read(ContentReader input, SpriteSheet existingInstance)
		{
			return new SpriteSheet(input.ReadObject<Texture2D>());
		}
	}
}
