namespace Spine {
	/// <summary>
	/// Interface for loading Spine Atlas textures. </summary>
	public interface TextureLoader {
		/// <summary>Loads the texture page from either local or remote disk into memory.</summary>
		/// <param name="page">The atlas page to which the loaded texture should be hooked up to.</param>
		/// <param name="path">The path to the atlas as given in the atlas file</param>
		void Load (AtlasPage page, string path);

		/// <summary>
		/// Unloads the specified texture from memory. How the unloading is performed depends on the engine.
		/// This is not required to do anything, the user should reimplement the method to properly clean up.</summary>
		/// <param name="texture">A reference that previously assigned in the Load method to the returned AtlasPage's rendererObject variable.</param>
		void Unload (object texture);
	}
}
