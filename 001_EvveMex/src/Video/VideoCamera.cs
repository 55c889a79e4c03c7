/*
 * Empty base type that BrabeNiaCamera derives from.
 */
namespace EvveMex.Video
{
	internal class VideoCamera
	{
	}
}
