/*
 * Turns a list of points into a denser smooth curve using cubic splines. SPLine fills plain arrays
 * from the point list and calls SPLine4 for each output point that falls between two input points.
 * On a call with LOGI equal to 0, SPLine4 builds the tridiagonal system for the knots' second
 * derivatives, has ZG solve it, and then evaluates the cubic at the requested abscissa. ZG sets
 * LOGI to 1, so later calls reuse the solved G; LOGI must go back to 0 before splining other data.
 */
using System;

namespace ZedGraph.Algorithm
{
    /// <summary>
    /// Summary description for SmoothCurve.
    /// </summary>
    class SmoothCurve
    {
         /// <summary>
         /// ¶þ½×¿í´ø¸ßË¹Ïû³ý·¨
         /// </summary>
         /// <param name="A">¿í´øµÄÏÂÁÐÏ¾Êý×é</param>
         /// <param name="B">¿í´øµÄÖÐ¶ÔÏ¾Êý×é</param>
         /// <param name="C">¿í´øµÄÉÏÁÐÏ¾Êý×é</param>
         /// <param name="G">¸ßË¹Ïû³ý¹ý³ÌµÄÏÂÈý½Ç
         /// Ïµ¾Ø×ó±ßµÄÏî,Ñ­»·Ê±×÷Îª³£ÊýÏî</param>
         /// <param name="LOGI">Ñ­»·±äÁ¿,ÓÉ0¿ªÊ¼,ÆäºóÀàÍÆ</param>
        private static void ZG(double[] A,double[] B,double[] C,double[] G,ref int LOGI)
        {
            long i;
            long n;
            // Solves the tridiagonal system with sub-diagonal A, diagonal B and super-diagonal C,
            // overwriting G with the solution; n comes from A, so every array needs at least that
            // length.
            n = A.Length;
            // Factoring runs only while LOGI is 0, turning B into pivots and C into the scaled
            // super-diagonal; a zero pivot yields infinity or NaN, not an exception.
            if(LOGI==0)
            {
			    C[0]=C[0]/B[0];
			    for(i=1;i < n;i++)
			    {
				    B[i]=B[i]-A[i]*C[i-1];
				    C[i]=C[i]/B[i];
			    }
			    A[0]=0;
			    C[n-1]=0;
                LOGI = 1;			
            }
 	        G[0]=G[0]/B[0];
		    for(i=1;i < n;i++)
            {
			    G[i]=(G[i]-A[i]*G[i-1])/B[i];
            }
		    for(i=n-2;i>-1;i--)
            {
			    G[i]=G[i]-C[i]*G[i+1];
            }
        }

        /// <summary>
        /// Èý´ÎÑùÌõ/²åÖµÄâºÏ
        /// </summary>
        /// <param name="X">¸÷½ÚµãValue</param>
        /// <param name="Y">¸÷½ÚµãFunction</param>
        /// <param name="XI">ÒªÇóFunctionµÄValue</param>
        /// <param name="YI">XI¶ÔÓ¦Function</param>
        /// <param name="A">ÏÂÁÐÏµÊý¶Ô½ÇÕóµÄÏÂÁÐÏ¾Êý×é</param>
        /// <param name="B">ÏÂÁÐÏµÊý¶Ô½ÇÕóµÄÖÐ¶ÔÏ¾Êý×é</param>
        /// <param name="C">ÏÂÁÐÏµÊý¶Ô½ÇÕóµÄÉÏÁÐÏ¾Êý×é</param>
        /// <param name="G">×° 3 ´ÎÑùÌõº¯ÊýµÄ¶þ½×µ¼´úÖµ</param>
        /// <param name="LOGI">Ð£ÖÐ½éÁ¿¼ÆËãÅÐ¶Ï¿ØÖÆ±äÁ¿</param>
        /// <param name="MD">¶Ô½ÇÕóÖÐÏà¹Ø½Úµã¶þ½×µ¼ÊýÖµµÄ¼ÆËã·½·¨ÅÐ¶Ï</param>
        private static void SPLine4(double[] X,double[] Y,ref double XI,ref double YI,
                        double[] A,double[] B,double[] C,double[] G,ref int LOGI,int MD)
        {
            long i;
            int k;
            double h1,h2,hh;

            k = X.Length;

            if(LOGI==0)
            {
		        // B[i] becomes the spacing h = X[i]-X[i-1] and C[i] the segment slope. For
		        // example, knots 0, 1, 3 with values 0, 1, 5 give h = 1, 2 and slopes 1, 2, so X
		        // must strictly increase.
		        for(i=1;i < k;i++)
		        {
		        	B[i]=X[i]-X[i-1];
		        	C[i]=(Y[i]-Y[i-1])/B[i];
                }
    		    // Each interior row reads mu·M(i-1) + 2·M(i) + (1-mu)·M(i+1) = 6·(slope
    		    // difference)/(h(i)+h(i+1)), with mu = h(i)/(h(i)+h(i+1)). In the example, row 1
    		    // has mu = 1/3 and a right side of 6·(2-1)/3 = 2.
    		    for(i=1;i < k-1;i++)
		    	{
		        	A[i]=B[i]+B[i+1];
        			G[i]=6*(C[i+1]-C[i])/A[i];
					A[i]=B[i]/A[i];
	    	    }
    	    	for(i=1;i < k-1;i++)
		    	{
				    C[i]=1-A[i];
				    B[i]=2;
                }
	
				// With MD equal to 3, the end rows read 2·M(0) - M(1) = G[0] and -M(k-2) +
				// 2·M(k-1) = G[k-1]. Their right sides are whatever the caller left in G, which
				// SPLine keeps at zero.
				B[0]=2;
				B[k-1]=2;
		    	if(MD==3)
		    	{
					C[0]=-1;
					A[k-1]=-1;
				    A[0]=0;
					C[k-1]=0;
				}
			    ZG(A,B,C,G,ref LOGI);
            }

    		// The loop does not stop at the first matching interval, so at an interior knot the
    		// later interval wins, and both give Y there. An XI outside X[0]..X[k-1] leaves YI as
    		// passed in.
    		for(i=1;i < k;i++)
	    	{
                if(XI>=X[i-1]&&XI<=X[i])
                {
                    hh=X[i]-X[i-1];
                    h1=X[i]-XI;
                    h2=XI-X[i-1];
                    YI=h1*h1*h1*G[i-1]/6/hh;
                    YI=YI+h2*h2*h2*G[i]/6/hh;
                    YI=YI+h1*(Y[i-1]-G[i-1]*hh*hh/6)/hh;
                    YI=YI+h2*(Y[i]-G[i]*hh*hh/6)/hh;
	    		}
            }
        }

        // 计算两点之间的距离.
        private static double CalculateDistance(double x1,double y1,double x2,double y2)
        {
            return Math.Sqrt((x1-x2)*(x1-x2)+(y1-y2)*(y1-y2));
        }



        /// <summary>
        /// Spline 曲线插值算法
        /// </summary>
        /// <param name="pList">原始点</param>
        /// <param name="pDestList">拟合点</param>
        /// <param name="SM">拟合点个数</param>
        /// <param name="Continue">是否首尾相接</param>
        public static void SPLine(IPointList pList,PointPairList pDestList,int SM,int Continue)
        {
            int N=pList.Count;
            // Continue 0 traces a closed curve, reserving one extra slot to repeat the first point
            // when the ends differ.
            if (Continue==0)
            {
                if (pList[0].X!=pList[N-1].X || pList[0].Y!=pList[N-1].Y)
                    N=N+1;
            }

            double[] A=new double[N];
            double[] B=new double[N];
            double[] C=new double[N];
            double[] D=new double[N];
            double[] E=new double[N];
            double[] F=new double[N];
            double[] T=new double[N];

            int LOGI;
            long M1 ;
            long M ,L;
            double X , Y , H, R;
            PointPair pair;

            // The output count is N knots plus SM inserted points per gap; for example, N = 4 and
            // SM = 2 give 3·2+4 = 10.
            M1=(N-1)*SM+N;
            if (Continue==0)
            {
                for(int i=0;i<N-1;i++)
                {
                    pair=pList[i];
                    E[i] = pair.X;
                    F[i] = pair.Y;
                }
                E[N-1] = pList[0].X;
                F[N-1] = pList[0].Y;
            }
            else
            {
                for(int i=0;i<N;i++)
                {
                    pair=pList[i];
                    E[i] = pair.X;
                    F[i] = pair.Y;
                }
            }
            if (Continue==0)
            {
                T[0]=0;
                for(int i=0;i<N-1;i++)
                {
                    // T is cumulative chord length, and the added 1e-09 keeps it strictly
                    // increasing even across repeated points, so no spacing in SPLine4 is zero.
                    T[i+1]=T[i]+CalculateDistance(E[i],F[i],E[i+1],F[i+1])+1e-09;
                }

                LOGI=0;Y=0;
                for(int i=0;i<M1;i++)
                {
                    // With SM = 2, i = 0..3 give knot 0, one third and two thirds of segment 0,
                    // then knot 1. The last i equals (N-1)·(SM+1), which is a knot, so T[M+1]
                    // stays in range.
                    M=i/(SM+1);
                    L=i%(SM+1);
                    if (L!=0)
                    {
                        X=T[M]+(T[M+1]-T[M])/(SM+1)*L;
                        SPLine4(T,F,ref X,ref Y,A,B,C,D,ref LOGI,3);
                        R=Y;
                    }
                    else
                        R=F[M];

                    // The X pass writes pDestList[i] by position, which lines up with these points
                    // only if pDestList was empty on entry.
                    pair=new PointPair();pair.Y=R;
                    pDestList.Add(pair);
                }
                // LOGI is reset and D cleared because D was overwritten by the Y solve, while A, B
                // and C were already factored for the same T. The X pass then fills the X values
                // of the points that the Y pass added.
                LOGI=0;Y=0;
                Array.Clear(D,0,N);
                for(int i=0;i<M1;i++)
                {
                    M=i/(SM+1);
                    L=i%(SM+1);
                    if (L!=0)
                    {
                        X=T[M]+(T[M+1]-T[M])/(SM+1)*L;
                        SPLine4(T,E,ref X,ref Y,A,B,C,D,ref LOGI,3);
                        R=Y;
                    }
                    else
                        R=E[M];

                    pDestList[i].X=R;
                }
            }
            else if (Continue==1)
            {
                 LOGI=0;Y=0;
                for(int i=0;i<M1;i++)
                {
                    M=i/(SM+1);
                    L=i%(SM+1);
                    if (L!=0)
                    {
                        X=E[M]+(E[M+1]-E[M])/(SM+1)*L;
                        SPLine4(E,F,ref X,ref Y,A,B,C,D,ref LOGI,3);
                        H=X;
                        R=Y;
                    }
                    else
                    {
                        H=E[M];R=F[M];
                    }
                
                    pair=new PointPair();pair.X=H;pair.Y=R;
                    pDestList.Add(pair);
                }
            }
            else
            {
                 // Any other Continue value splines x against y, so F must strictly increase; the
                 // sampled y goes to R and the interpolated x to H.
                 LOGI=0;Y=0;
                for(int i=0;i<M1;i++)
                {
                    M=i/(SM+1);
                    L=i%(SM+1);
                    if (L!=0)
                    {
                        X=F[M]+(F[M+1]-F[M])/(SM+1)*L;
                        SPLine4(F,E,ref X,ref Y,A,B,C,D,ref LOGI,3);
                        H=Y;
                        R=X;
                    }
                    else
                    {
                        H=E[M];R=F[M];
                    }
                
                    pair=new PointPair();pair.X=H;pair.Y=R;
                    pDestList.Add(pair);
                }
           }
        }
    }
}
