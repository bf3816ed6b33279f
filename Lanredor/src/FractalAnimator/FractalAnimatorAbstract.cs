/*
 * Builds a fractal with the "ZPower" formula, lists five keyframes of zoom, frame number and
 * center, and writes every frame the transition holder yields into test.avi at 400 by 400 pixels,
 * all from the constructor. Init must run before CreateAviAnimation, because the rendering loop
 * reads the keyframes through the shared mTransitions.
 */
namespace FractalAnimator
{
	/// <summary>
	/// Zusammenfassung für FractalAnimatorAbstract.
	/// </summary>
	class FractalAnimatorAbstract
	{
		
		AviWriter mAviWriter;
		AnimationTransitionHolder mTransitions;
		CRFractal.RFractal mFractal;

		public FractalAnimatorAbstract()
		{
			mFractal = new CRFractal.RFractal();
			mTransitions = new AnimationTransitionHolder();
			mFractal.SetFormula("ZPower");
			Init();
			CreateAviAnimation();
		}

		public void Init()
		{
			PositionFractalAnimator p = new PositionFractalAnimator();

			p.Center.X = 0;
			p.Center.Y = 0;
			p.Size.X = 2;
			p.Size.Y = 1;
			p.Zoom = 1;
			p.Frame = 0;

			mTransitions.AddAnimationPoint(p);

			// Only Zoom, Frame and Center.X are reassigned below, so Center.Y stays 0 and Size
			// stays 2 by 1 in every later keyframe.
			p.Zoom = 0.1;			
			p.Frame = 10;
			p.Center.X = -1.3;
			mTransitions.AddAnimationPoint(p);

			p.Zoom = 0.01;
			p.Frame = 30;
			p.Center.X = -1.45;
			mTransitions.AddAnimationPoint(p);
			
			p.Zoom = 0.001;
			p.Frame = 70;
			p.Center.X = -1.45;
			mTransitions.AddAnimationPoint(p);
			
			p.Zoom = 0.0001;
			p.Frame = 140;
			p.Center.X = -1.45002;
			mTransitions.AddAnimationPoint(p);
		}

		public void CreateAviAnimation()
		{
			int res = 400;

			mAviWriter = new AviWriter();
			System.Drawing.Bitmap bm = mAviWriter.Open("test.avi", 25, res, res);
			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bm);
			
			// Schleife für Animationspunkte
			mTransitions.ResetAnimator();
			PositionFractalAnimator position;

			while (mTransitions.GetNextFrame(out position))
			{
				mFractal.SetInputArea(position.GetArea());
				mFractal.Calculate();
				mFractal.Mandelbrot.DrawImage(g);
				// AddFrame takes no argument, so the frame reaches it only through the bitmap that
				// Open returned and that g draws into.
				mAviWriter.AddFrame();
			}

			g.Dispose();
			mAviWriter.Close();
		}

	}
}
