/*
 * Evaluates an arithmetic formula string such as 2+3*sin(5.0/2) or 200*M1+1.5 to a double, using
 * one stack of operands and one of operator codes. Calculate takes tokens one at a time from
 * GetPhrase. It pushes numbers, function results and variable values, which it gets through the
 * GetSymbolValue event. For each incoming operator it checks the arrPriority table to decide
 * whether to push it or first let ProcessStackData fold operators that bind tighter. After the
 * last token it folds what remains from the top of the stacks down. Each function argument is
 * evaluated by a new CalculateFormula that shares the handler and user value, and every failure
 * returns false with text left in ErrMessage.
 */
using System;
using System.Collections;

namespace ZedGraph.Algorithm
{
	/// <summary>
	/// Summary description for CalculateFormula.
	/// </summary>
	public class CalculateFormula
	{
		/// <summary>
		/// 定义一个委托，用于获取表达式中自定义变量的具体值
		/// </summary>
		/// <param name="symbolName">自定义变量名称</param>
		/// <param name="value">用户提供的参数值，可用此值和symbolName一起获取自定义变量的实际值</param>
		/// <param name="bOk">是否成功</param>
		/// <returns>自定义变量的值</returns>
		public delegate double GetSymbolValue(string symbolName, object value,out bool bOk);

		//操作数栈
		private Stack m_stkData;
		//操作符栈
		private Stack m_stkOperator;
		//错误提示信息
		private string m_strErrorMessage="";
		//用户对象，可以使用该值获得对象相关属性传递到事件处理函数中
		private object m_objValue;

		//定义加减乘除等优先级，其中行是栈顶的操作符，列是当前运算符
		private short[,] arrPriority = new short[,]{{0,0,1,1,2,3,3},{0,0,1,1,2,3,3},
				 {-1,-1,0,0,1,2,2},{-1,-1,0,0,1,2,2},{-2,-2,-1,-1,0,1,1},{-3,-3,-2,-2,-1,0,0},
				 {-3,-3,-2,-2,-1,0,0}};


		/// <summary>
		/// 当遇到自定义变量后会触发事件，此事件用户可以定义自己的处理代码，用来提供自定义变量的具体数值
		/// </summary>
		public event GetSymbolValue OnGetSymbolValue;


		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="SymbolHandler">处理自定义变量的程序</param>
		/// <param name="value">需要传递给处理程序的参数值，可用来获得各种数值信息</param>
		public CalculateFormula(GetSymbolValue SymbolHandler,object value)
		{
			// If SymbolHandler is null the event stays null, so any variable in a formula then
			// fails in CalculateSymbol. Handlers added later through the public event are combined
			// with this one, and with several handlers the return value and bOk of the last one
			// invoked are used.
			OnGetSymbolValue+=SymbolHandler;
			// 50 is only the starting capacity, since System.Collections.Stack grows as needed.
			// Values are stored boxed, as doubles here and as MathEvalCode numbers in the operator
			// stack, and are read back through Convert.
			m_stkData = new Stack(50);
			m_stkOperator = new Stack(50);
			m_objValue = value;
		}


		/// <summary>
		/// 计算strFormula表达式的值
		/// </summary>
		/// <param name="strFormula">要计算的表达式，如2+3*sin(5.0/2)，也可是200*M1+1.5,其中M1是一个自定义变量，该算法支持的函数有pow(x,y)、log(x,y)、sin(x)、cos(x)、tan(x)、atan(x)、atanr(x)，sqrt(x)、pow2(x)、运算符支持+-*/()</param>
		/// <param name="dResult">返回表达式计算后的结果</param>
		/// <returns>如果计算成功返回true，否则返回false，通过ErrMessage可获得错误代码^</returns>
		public bool Calculate(string strFormula, out double dResult)
		{
			
			// Shared cursor into strFormula; GetPhrase moves it past each token and GetParam moves
			// it past a function's closing bracket.
			int index = 0;
			int type = -1;
			string element ="";
			double dValue=0;
			bool bOk = false;

			element =GetPhrase(strFormula,ref index,out type);
			dResult = 0;
			// Clearing lets one instance evaluate several formulas in turn. A null or empty
			// formula gives no tokens, so Calculate returns true with dResult 0.
			m_stkData.Clear();
			m_stkOperator.Clear();
			while(element!="")
			{
				// Each token's text is appended and the message is never reset here, so after a
				// success ErrMessage holds the concatenated tokens of every formula this instance
				// has read. Every failure path replaces the text with its own message.
				m_strErrorMessage+=element;
				switch(type)
				{
					// GetPhrase reports FUNCTION only for a name followed directly by '('.
					// DoFunction reads the bracketed arguments and moves index past the matching
					// ')', so tokenizing resumes after the call.
					case (int)MathEvalCode.FUNCTION:
						
						dValue = DoFunction(element,strFormula,ref index,out bOk);
						if(!bOk)
						{
							return false;
						}
						m_stkData.Push(dValue);
						break;

					case (int)MathEvalCode.NUMBER:

						// The token may carry a sign and an exponent. A token such as 1.2.3 is
						// still read as one number, but it fails to parse here.
						dValue = ToDouble(element,out bOk);
						if(!bOk)
						{
							m_strErrorMessage="表达式输入有误"+element;
							return false;
						}
						
						m_stkData.Push(dValue);
						break;
					
					case (int)MathEvalCode.SYMBOL :
						
						// The name is passed to the user handler together with the constructor's
						// value.
						dValue = CalculateSymbol(element,out bOk);
						if(!bOk)
						{
							return false;
						}
						
						m_stkData.Push(dValue);
						break;
					default:
						// Operator codes run from 0 to 6 (ADD to EQUAL), and these are also the
						// row and column indices of arrPriority.
						if(type>=0 && type<=(int)MathEvalCode.EQUAL)
						{
							if(m_stkOperator.Count==0)
							{
								// A ')' arriving while the operator stack is empty is pushed as
								// well. CalculateValue has no case for it, so the final fold fails
								// if it is still there.
								m_stkOperator.Push(type);
							}
							else
							{
								// Push when the incoming token is '(', when the top is '('
								// (nothing inside a bracket is folded before its ')' arrives), or
								// when the top binds less tightly. A ')' always goes to
								// ProcessStackData. For 2+3*4, at '*' the top is '+' and
								// arrPriority[ADD,MUTIPLICATION] is 1, so '*' is pushed and waits
								// for the 4.
								if((type==(int)MathEvalCode.LEFT || Convert.ToInt32(m_stkOperator.Peek())==(int)MathEvalCode.LEFT || !IsHighPriority(Convert.ToInt32(m_stkOperator.Peek()),type)) && type!=(int)MathEvalCode.RIGHT)
								{
									m_stkOperator.Push(type);
								}
								else
								{
									// The top binds at least as tightly. For 2*3+4, the '+' makes
									// ProcessStackData fold 2*3 into 6 and then push '+'.
									if(!ProcessStackData(type))
									{
										return false;
									}
								}
							}
						}
						else
						{
							m_strErrorMessage="不支持的运算符"+element;
							return false;
						}

						break;

				}
				element =GetPhrase(strFormula,ref index,out type);
			}
			// The top operand becomes the running right-hand value for the final fold.
			if(m_stkData.Count>0)
			{
				dResult = Convert.ToDouble(m_stkData.Pop());
			}
			
			index =0;
			// Each remaining operator is applied from the top down, taking the next lower operand
			// as its left side. For 2+3*4 the stacks end as [2,3,4] and [+,*], giving 3*4=12 and
			// then 2+12=14. A leftover '(' or ')' fails here, either for lack of an operand or in
			// CalculateValue.
			while(m_stkOperator.Count>0)
			{
				if(m_stkData.Count==0)
				{
					m_strErrorMessage="表达式不正确";
					return false;
				}
				int nType = Convert.ToInt32(m_stkOperator.Pop());
				if(nType ==(int)MathEvalCode.RIGHT)
				{
					index++;
				}
				else if(nType == (int)MathEvalCode.LEFT)
				{
					index--;
				}
				// The lower stack value is the left operand, which keeps subtraction and division
				// in written order.
				dResult=CalculateValue(Convert.ToDouble(m_stkData.Pop()),dResult,
					nType,out bOk);
				if(!bOk)
				{
					return false;
				}
			}
			
			return true;
		}


		/// <summary>
		/// 处理栈中的数据，用于处理当前运算符到底是从栈中取出数据还是直接把数据压入栈
		/// </summary>
		/// <param name="type">当前操作符类型</param>
		/// <returns>操作成功返回true，出错返回false</returns>
		private bool ProcessStackData(int type)
		{
			// Pops the top operator and the top operand. It applies operators downward while they
			// must act before the incoming one, pushes the folded value back, and then pushes the
			// incoming operator unless it is a bracket.
			bool bOk = false;
			//当前计算符
			int type1 =Convert.ToInt32(m_stkOperator.Pop());
			// No value to reduce, for example in "()", means the formula is malformed.
			if(m_stkData.Count==0)
			{
				m_strErrorMessage="表达式格式不正确";
				return false;
			}
			// dValue1 starts as the right operand and collects each result as lower operators are
			// applied to it.
			double dValue1 =Convert.ToDouble(m_stkData.Pop());
			// For a ')' the loop keeps popping until the matching '(' comes up. For any other
			// operator it goes on only while the next top binds at least as tightly and is not
			// '('.
			while(true)
			{
				//遇到了左括弧，表示该括号里面的全部计算完毕
				if(type1 == (int)MathEvalCode.LEFT && type == (int)MathEvalCode.RIGHT)
				{
					// The '(' has been popped and is dropped together with the ')', which is never
					// pushed.
					break;
				}

				if(m_stkData.Count==0)
				{
					m_strErrorMessage="表达式格式不正确";
					return false;
				}
				// For 8-3-2, equal priority counts as higher at the second '-', so 8-3=5 is folded
				// first and the end result is 5-2=3, left to right.
				dValue1 = CalculateValue(Convert.ToDouble(m_stkData.Pop()),dValue1,type1,out bOk);
				if(!bOk)
				{
					return false;
				}
				if(m_stkOperator.Count>0)
				{
					if(type !=(int)MathEvalCode.RIGHT)
					{
						if(IsHighPriority(Convert.ToInt32(m_stkOperator.Peek()),type))
						{
							type1 =Convert.ToInt32(m_stkOperator.Pop());
						
							if(type1 ==(int)MathEvalCode.LEFT)
							{
								// A '(' must stay on the stack for its own ')' to find it later,
								// so it is pushed back and the fold stops.
								m_stkOperator.Push(type1);
								break;
								
							}
						}
						else
						{
							break;
						}

					}
					else
					{
						// Inside a bracket the next operator is taken whatever its priority.
						type1 =Convert.ToInt32(m_stkOperator.Pop());
					}
				}
				else
				{
					break;
				}
				
			}

			// The folded value replaces the operands it consumed.
			m_stkData.Push(dValue1);
			if(type!=(int)MathEvalCode.LEFT && type!=(int)MathEvalCode.RIGHT)
			{
				m_stkOperator.Push(type);
			}


			return true;
			
		}


		/// <summary>
		/// 检查运算符type1是否比type2的级别高
		/// </summary>
		/// <param name="type1">运算符1</param>
		/// <param name="type2">运算符2</param>
		/// <returns>当运算符1优先级大于运算符2时返回trus，否则返回false</returns>
		private bool IsHighPriority(int type1,int type2)
		{
			// A table entry of zero or less means the top operator binds at least as tightly and
			// must be applied first. arrPriority[DIVISION,ADD] is -1, giving true, and
			// arrPriority[ADD,DIVISION] is 1, giving false.
			if(arrPriority[type1,type2]>0)
			{
				return false;
			}
			
			
			return true;
				
		}

		/// <summary>
		/// 将字符串转换成浮点型变量
		/// </summary>
		/// <param name="variable">要转换的字符串</param>
		/// <param name="bOk">是否转换</param>
		/// <returns>返回转换后的浮点数</returns>
		private double ToDouble(string variable,out bool bOk)
		{
			bOk = false;
			try 
			{
				bOk  = true;
				// InvariantCulture keeps '.' as the decimal point whatever the thread culture. The
				// default styles of this overload accept the leading sign and E exponent that
				// GetPhrase keeps in the token.
				double dValue = Double.Parse(variable,System.Globalization.CultureInfo.InvariantCulture);
				return dValue;
			}
			catch
			{
				// Any parse exception becomes a false result with 0.
				bOk = false;
				return 0;
			}
		}



		/// <summary>
		/// getsqrt(3)算开平方
		/// </summary>
		/// <param name="param">函数的参数，是一个数组，数组中的单个元素是用表达式表示的</param>
		/// <param name="bOk">是否求值成功</param>
		/// <returns>返回平方根值</returns>
		private double Sqrt(string[] param,out bool bOk)
		{
			bOk = true;
			double dValue=0;
			
			// A separate evaluator is needed because Calculate clears its stacks, and reusing this
			// instance would wipe the outer formula's pending operands. The inner error text is
			// not copied; the message below names the argument instead.
			CalculateFormula evl = new CalculateFormula(OnGetSymbolValue,m_objValue);
			if(evl.Calculate(param[0],out dValue))
			{
				// Math.Sqrt of a negative value gives NaN rather than a failure.
				return Math.Sqrt(dValue);
			}
			else
			{
				bOk = false;
				m_strErrorMessage="函数Sqrt有错误"+param[0];
				return 0;
			}
		}

		/// <summary>
		/// 计算Pow2(2)=4
		/// </summary>
		/// <param name="param">函数的参数数组，其中那是使用表达式表示的</param>
		/// <param name="bOk">是否求值成功</param>
		/// <returns>返回结果</returns>
		private double Pow2(string[] param,out bool bOk)
		{
			bOk = true;
			double dValue=0;
			
			CalculateFormula evl = new CalculateFormula(OnGetSymbolValue,m_objValue);
			if(evl.Calculate(param[0],out dValue))
			{
				// pow2(3) gives 9.
				return dValue*dValue;
			}
			else
			{
				bOk = false;
				m_strErrorMessage="函数POW2有错误"+param[0];
				return 0;
			}

			
		}

		/// <summary>
		/// 求正弦
		/// </summary>
		/// <param name="param">函数的参数数组，每个元素使用数学表达式表示</param>
		/// <param name="bOK">是否求值成功</param>
		/// <returns>返回正弦的值，如果出错返回0</returns>
		private double Sin(string[] param,out bool bOK)
		{
			bOK = true;
			double dAngle=0;
			CalculateFormula evl = new CalculateFormula(OnGetSymbolValue,m_objValue);
			if( evl.Calculate(param[0],out dAngle))
			{
				// The angle is in radians, as Math.Sin takes it.
				return Math.Sin(dAngle);
			}
			else
			{
				bOK = false;
				m_strErrorMessage="函数Sin有错误"+param[0];
				return 0;
			}

			
		}


		/// <summary>
		/// 求余弦
		/// </summary>
		/// <param name="param">函数的参数数组，每个元素使用数学表达式表示</param>
		/// <param name="bOK">是否求值成功</param>
		/// <returns>返回余弦的值，如果出错返回0</returns>
		private double Cos(string[] param,out bool bOK)
		{
			bOK = true;
			double dAngle=0;
			CalculateFormula evl = new CalculateFormula(OnGetSymbolValue,m_objValue);
			if( evl.Calculate(param[0],out dAngle))
			{
				return Math.Cos(dAngle);
			}
			else
			{
				bOK = false;
				m_strErrorMessage="函数Cos有错误"+param[0];
				return 0;
			}

			
		}

		/// <summary>
		/// 求正切
		/// </summary>
		/// <param name="param">函数的参数数组，每个元素使用数学表达式表示</param>
		/// <param name="bOK">是否求值成功</param>
		/// <returns>返回正切的值，如果出错返回0</returns>
		private double Tan(string[] param,out bool bOK)
		{
			bOK = true;
			double dAngle=0;
			CalculateFormula evl = new CalculateFormula(OnGetSymbolValue,m_objValue);
			if( evl.Calculate(param[0],out dAngle))
			{
				return Math.Tan(dAngle);
			}
			else
			{
				bOK = false;
				m_strErrorMessage="函数Tan有错误"+param[0];
				return 0;
			}

			
		}

		/// <summary>
		/// 求反正切
		/// </summary>
		/// <param name="param">函数的参数数组，每个元素使用数学表达式表示</param>
		/// <param name="bOK">是否求值成功</param>
		/// <returns>返回反正切的值，如果出错返回0</returns>
		private double Atan(string[] param,out bool bOK)
		{
			bOK = true;
			double dAngle=0;
			CalculateFormula evl = new CalculateFormula(OnGetSymbolValue,m_objValue);
			if( evl.Calculate(param[0],out dAngle))
			{
				// Math.Atan returns radians.
				return Math.Atan(dAngle);
			}
			else
			{
				bOK = false;
				m_strErrorMessage="函数Atan[返回角度值]有错误"+param[0];
				return 0;
			}

			
		}

		/// <summary>
		/// 求反正切的变换值，结果为360/atan(x)*π
		/// </summary>
		/// <param name="param">函数的参数数组，每个元素使用数学表达式表示</param>
		/// <param name="bOK">是否求值成功</param>
		/// <returns>返回计算的值，如果出错返回0</returns>
		private double Atanr(string[] param,out bool bOK)
		{
			bOK = true;
			double dAngle=0;
			CalculateFormula evl = new CalculateFormula(OnGetSymbolValue,m_objValue);
			if( evl.Calculate(param[0],out dAngle))
			{
				// This evaluates left to right as (360/Math.Atan(x))*Math.PI, so atanr(1) =
				// 360/(π/4)*π = 1440. atanr(0) gives infinity, because double division by zero
				// does not throw.
				return 360/Math.Atan(dAngle)*Math.PI;
			}
			else
			{
				bOK = false;
				m_strErrorMessage="函数Atanr[反回弧度值]有错误"+param[0];
				return 0;
			}

			
		}

		/// <summary>
		/// 求log，该函数需要传入两个参数，举例log(100,10)=2
		/// </summary>
		/// <param name="param">函数的参数数组，每个元素使用数学表达式表示,该参数必须要有两个参数，否则返回错误</param>
		/// <param name="bOK">是否求值成功</param>
		/// <returns>返回对数值，如果出错返回0</returns>
		private double Log(string[] param,out bool bOK)
		{
			bOK = true;
			double dValue1=0;
			double dValue2 =0;
			CalculateFormula evl = new CalculateFormula(OnGetSymbolValue,m_objValue);
			CalculateFormula evl1 = new CalculateFormula(OnGetSymbolValue,m_objValue);
			// Evaluation short-circuits, so the second argument is read only if the first succeeds
			// and is not zero. Math.Log takes the second value as the base, so log(100,10) gives
			// 2.
			if( evl.Calculate(param[0],out dValue1) && dValue1 !=0 && evl1.Calculate(param[1],out dValue2))
			{
				return Math.Log(dValue1,dValue2);
			}
			else
			{
				bOK = false;
				m_strErrorMessage="函数Log有错误:Log("+param[0]+","+param[1]+")";
				return 0;
			}

			
		}

		/// <summary>
		/// 求指数，该函数需要传入两个参数，举例Pow(10,2)=100
		/// </summary>
		/// <param name="param">函数的参数数组，每个元素使用数学表达式表示,该参数必须要有两个参数，否则返回错误</param>
		/// <param name="bOK">是否求值成功</param>
		/// <returns>返回指数的值，如果出错返回0</returns>
		private double Pow(string[] param,out bool bOK)
		{
			bOK = true;
			double dValue1=0;
			double dValue2 =0;
			CalculateFormula evl = new CalculateFormula(OnGetSymbolValue,m_objValue);
			CalculateFormula evl1 = new CalculateFormula(OnGetSymbolValue,m_objValue);
			// Both arguments use their own evaluators, and pow(10,2) gives 100.
			if( evl.Calculate(param[0],out dValue1) && evl1.Calculate(param[1],out dValue2))
			{
				return (double)Math.Pow(dValue1,dValue2);
			}
			else
			{
				bOK = false;
				m_strErrorMessage="函数Log有错误:Pow("+param[0]+","+param[1]+")";
				return 0;
			}
		}


		/// <summary>
		/// 处理函数
		/// </summary>
		/// <param name="funName">函数名称</param>
		/// <param name="Formula">函数所在表达式</param>
		/// <param name="index">当前遍历表达式的索引位置</param>
		/// <param name="bOk">函数是否正确处理</param>
		/// <returns>返回函数值，当出错时返回0</returns>
		private double DoFunction(string funName,string Formula,ref int index,out bool bOk)
		{
			//返回函数参数
			string[] Param = null;
			double dValue=0;
			bOk = true;

			// Names are matched after lower-casing and trimming, so SIN (x) works. Its name token
			// is 'SIN ' with the space, because GetCharType treats spaces as symbol characters.
			switch(funName.ToLower().Trim())
			{
				
				case "pow":
					// Each case asks GetParam for its exact argument count and stops on null,
					// keeping GetParam's message.
					Param =GetParam(Formula,ref index,2);
					if(Param==null)
					{
						bOk = false;
						break;
					}
					dValue = Pow(Param,out bOk);
					break;

				case "log":
					Param =GetParam(Formula,ref index,2);
					if(Param==null)
					{
						bOk = false;
						break;
					}
					dValue = Log(Param,out bOk);
					break;

				case "sin":
					Param =GetParam(Formula,ref index,1);
					if(Param==null)
					{
						bOk = false;
						break;
					}
					dValue = Sin(Param,out bOk);
					break;

				case "cos":
					Param =GetParam(Formula,ref index,1);
					if(Param==null)
					{
						bOk = false;
						break;
					}
					dValue = Cos(Param,out bOk);
					break;
				case "tan":
					Param =GetParam(Formula,ref index,1);
					if(Param==null)
					{
						bOk = false;
						break;
					}
					dValue = Tan(Param,out bOk);
					break;

				case "atan":
					Param =GetParam(Formula,ref index,1);
					if(Param==null)
					{
						bOk = false;
						break;
					}
					dValue = Atan(Param,out bOk);
					break;
				case "atanr":
					Param =GetParam(Formula,ref index,1);
					if(Param==null)
					{
						bOk = false;
						break;
					}
					dValue = Atanr(Param,out bOk);
					break;
				case "sqrt":
					Param =GetParam(Formula,ref index,1);
					if(Param==null)
					{
						bOk = false;
						break;
					}
					dValue = Sqrt(Param,out bOk);
					break;
				case "pow2":
					Param =GetParam(Formula,ref index,1);
					if(Param==null)
					{
						bOk = false;
						break;
					}
					dValue = Pow2(Param,out bOk);
					break;
				
				default:
					// An unknown name fails before any argument is read, and index is not moved.
					m_strErrorMessage="不支持的函数"+funName;
					bOk = false;
					break;
			}
			
			return dValue;

			
		}
		
		/// <summary>
		/// 读取函数的参数：index指向函数名后的'('，参数以顶层逗号分隔，读到配对的')'为止
		/// </summary>
		/// <param name="Formula">函数所在表达式</param>
		/// <param name="index">当前位置，成功后移到')'之后</param>
		/// <param name="count">函数需要的参数个数</param>
		/// <returns>参数表达式数组，括号不配对或参数个数不对时返回null</returns>
		private string[] GetParam(string Formula,ref int index,int count)
		{
			ArrayList param = new ArrayList();
			string current = "";
			int nDepth = 0;
			// Scanning starts after the '(' at index. nDepth counts brackets opened inside the
			// arguments, so commas and ')' within them stay in the current argument. For
			// pow(2,(1+2)) the arguments are 2 and (1+2).
			for(int i=index+1;i<Formula.Length;i++)
			{
				char c = Formula[i];
				if(c=='(')
				{
					nDepth++;
				}
				else if(c==')')
				{
					if(nDepth==0)
					{
						// The closing bracket ends the last argument, so sin() gives one empty
						// argument, which evaluates to 0.
						param.Add(current);
						if(param.Count!=count)
						{
							m_strErrorMessage="函数参数个数不正确"+Formula.Substring(index,i-index+1);
							return null;
						}
						// index moves past ')' so the caller's tokenizer resumes after the call.
						index = i+1;
						return (string[])param.ToArray(typeof(string));
					}
					nDepth--;
				}
				else if(c==',' && nDepth==0)
				{
					param.Add(current);
					current = "";
					continue;
				}
				current+=c;
			}
			// The formula ended before the matching ')'.
			m_strErrorMessage="函数缺少右括号"+Formula.Substring(index);
			return null;
		}

		/// <summary>
		/// 求两个数的加减乘除
		/// </summary>
		/// <param name="v1">值1</param>
		/// <param name="v2">值2</param>
		/// <param name="type">操作运算符</param>
		/// <param name="bOk">是否求值成功</param>
		/// <returns></returns>
		private double CalculateValue(double v1,double v2,int type,out bool bOk)
		{
			// v1 is the left operand and v2 the right.
			bOk = true;

			switch(type)
			{
				//+
				case (int)MathEvalCode.ADD:
					return v1+v2;
					
				//-
				case (int)MathEvalCode.SUB:
					return v1-v2;
					

				//x
				case (int)MathEvalCode.MUTIPLICATION:
					return v1*v2;
					
				// /
				case (int)MathEvalCode.DIVISION:
					// Only division checks for zero, so a product or a function result can still
					// be infinite or NaN.
					if(v2==0)
					{
						m_strErrorMessage = "除数为零";
						bOk  = false;
						return 0;
					}
					return v1/v2;
					
				// '(', ')' and '=' are accepted as operator tokens but land here and fail with
				// their numeric code.
				default:
					m_strErrorMessage = "未知错误"+type;
					bOk = false;
					return 0;
					
			}
		}

		/// <summary>
		/// 当遇到自定义变量时，使用此函数求自定义变量的值
		/// </summary>
		/// <param name="symbol">自定义变量名称</param>
		/// <param name="bOk">当时是否对此自定义变量求值成功</param>
		/// <returns>自定义变量值，如果没求值成功，返回一个预制值1</returns>
		private double CalculateSymbol(string symbol,out bool bOk)
		{
			bOk = false;
			// The constructor's user value goes with each name, so one handler can resolve
			// variables for different objects.
			if(OnGetSymbolValue!=null)
			{
				double m_dValue = OnGetSymbolValue(symbol,m_objValue,out bOk);
				if(!bOk)
				{
					m_strErrorMessage="没有定义的变量"+symbol;
					// The 1 comes with bOk false, and Calculate stops without pushing it.
					return 1;
				}
					
				return m_dValue;
			}
			else
			{
				m_strErrorMessage="本程序不能计算变量"+symbol;
				return 1;
			}

			
		}
		/// <summary>
		/// 错误信息
		/// </summary>
		public string ErrMessage
		{
			get
			{
				return this.m_strErrorMessage;
			}
		}
		/// <summary>
		/// 判断字符c的类别，如+是计算符，5是数据，最后类别是常量类型
		/// </summary>
		/// <param name="c">要判断类别的字符</param>
		/// <returns>返回字符类型</returns>
		public static int GetCharType(char c)
		{
			switch(c)
			{
				case '+':
					return (int)MathEvalCode.ADD;
					
				case '-':
					return (int)MathEvalCode.SUB;
					
				case '*':
					return (int)MathEvalCode.MUTIPLICATION;
					
				case '/':
					return (int)MathEvalCode.DIVISION;
					
				case '(':
					return (int)MathEvalCode.LEFT;
					

				case ')':
					return (int)MathEvalCode.RIGHT;
					

				case '=':
					return (int)MathEvalCode.EQUAL;
					

				default:
					// Digits and '.' count as number characters. Everything else, including
					// letters, commas and spaces, counts as SYMBOL, so whitespace is not skipped:
					// in 2 + 3 the space before '+' becomes a symbol token sent to the variable
					// handler.
					if( (c>='0'&&c<='9') || c =='.')
					{
						return (int)MathEvalCode.NUMBER;
					}
					return (int)MathEvalCode.SYMBOL ;
					
			}
		}
		/// <summary>
		/// 获得一个词汇
		/// </summary>
		/// <param name="strPhrase">表达式</param>
		/// <param name="newIndex">起始位置</param>
		/// <param name="type">词汇类型</param>
		/// <returns>返回词汇</returns>
		private string GetPhrase(string strPhrase,ref int newIndex,out int type)
		{
			string strReturn="";
			int iStart=newIndex;
			int nType = -1;
			type = -1;
			//用于读数的标识，用于判断是否有幂次
			bool bExp = false;
			// A null or empty formula, or an index at its end, gives the empty token that ends
			// Calculate's loop.
			if(strPhrase==null || strPhrase =="" || newIndex >= strPhrase.Length)
			{
				return "";
			}
			nType = GetCharType( strPhrase[iStart]);
			// A '+' or '-' counts as a number's sign at the start of the formula or right after +,
			// -, *, / or '(', and as an operator otherwise. So 2--3 gives 2, the operator '-', and
			// the number -3, for a result of 5.
			if(nType == (int)MathEvalCode.SUB || nType == (int)MathEvalCode.ADD)
			{
				if(iStart == 0)
				{
					do
					{
						strReturn+=strPhrase[iStart];
						iStart++;
						if(!(iStart <strPhrase.Length))
						{
							break;
						}
						// Exponent handling here is the same as in the plain-number branch below.
						if((strPhrase[iStart] == 'E' || strPhrase[iStart] == 'e')&& !bExp)
						{
							bExp = true;
							strReturn+='E';
							iStart++;
							if(!(iStart <strPhrase.Length))
							{
								break;
							}
							if(strPhrase[iStart] == '+' || strPhrase[iStart] == '-')
							{
								strReturn+=strPhrase[iStart];
								iStart++;
								if(!(iStart <strPhrase.Length))
								{
									break;
								}
							}
						}
					}while(GetCharType(strPhrase[iStart]) ==(int)MathEvalCode.NUMBER);
					newIndex = iStart;
					type = (int)MathEvalCode.NUMBER;
					return strReturn;
				}
				else if(GetCharType(strPhrase[iStart-1]) >=(int)MathEvalCode.ADD && GetCharType(strPhrase[iStart-1]) <= (int)MathEvalCode.LEFT)
				{
					do
					{
						strReturn+=strPhrase[iStart];
						iStart++;
						if(!(iStart <strPhrase.Length))
						{
							break;
						}
						if((strPhrase[iStart] == 'E' || strPhrase[iStart] == 'e')&& !bExp)
						{
							bExp = true;
							strReturn+='E';
							iStart++;
							if(!(iStart <strPhrase.Length))
							{
								break;
							}
							if(strPhrase[iStart] == '+' || strPhrase[iStart] == '-')
							{
								strReturn+=strPhrase[iStart];
								iStart++;
								if(!(iStart <strPhrase.Length))
								{
									break;
								}
							}
						}
					}while(GetCharType(strPhrase[iStart]) ==(int)MathEvalCode.NUMBER);
					newIndex = iStart;
					type = (int)MathEvalCode.NUMBER;
					return strReturn;
				}
				else
				{
					// After a number, a name or ')', the sign is a binary operator.
					type = nType;
					newIndex =iStart+1;
					return strPhrase[iStart].ToString();
				}
			}

			// The tokens '(', ')', '*', '/' and '=' are always single characters.
			if(nType>=(int)MathEvalCode.ADD && nType <=(int)MathEvalCode.EQUAL)
			{
				type = nType;
				newIndex =iStart+1;
				return strPhrase[iStart].ToString();
			}
			
			if(nType ==(int)MathEvalCode.NUMBER)
			{
				do
				{
					strReturn+=strPhrase[iStart];
					iStart++;
					if(!(iStart <strPhrase.Length))
					{
						break;
					}
					// Only one exponent is allowed per number. An 'e' or 'E' is stored as 'E'
					// together with an optional sign right after it, so 1.5e-3 becomes the token
					// 1.5E-3.
					if((strPhrase[iStart] == 'E' || strPhrase[iStart] == 'e')&& !bExp)
					{
						bExp = true;
						strReturn+='E';
						iStart++;
						if(!(iStart <strPhrase.Length))
						{
							break;
						}
						if(strPhrase[iStart] == '+' || strPhrase[iStart] == '-')
						{
							strReturn+=strPhrase[iStart];
							iStart++;
							if(!(iStart <strPhrase.Length))
							{
								break;
							}
						}
					}

				}while(GetCharType(strPhrase[iStart]) ==(int)MathEvalCode.NUMBER);
				newIndex = iStart;
				type = nType;
				return strReturn;
			}
			if(nType == (int)MathEvalCode.SYMBOL)
			{
				// A name goes on over digits, dots and any other character that is not an
				// operator, so M1 and x2.5 are each a single name.
				do
				{
					strReturn+=strPhrase[iStart];
					iStart++;
					if(!(iStart <strPhrase.Length))
					{
						break;
					}
				}while(GetCharType(strPhrase[iStart]) >=(int)MathEvalCode.NUMBER);
				newIndex = iStart;
				// A name followed directly by '(' is a function call, and index is left on the '('
				// for GetParam.
				if(iStart <strPhrase.Length  && strPhrase[iStart] == '(' )
				{
					type = (int)MathEvalCode.FUNCTION;
				}
				else
				{
					type = nType;
				}
				return strReturn;
				
			}
		
			return "";
		}

	}

	/// <summary>
	/// 定义表达式中可能使用的运算符，存储在内部的类型是按数值方式进行的。
	/// </summary>
	public enum MathEvalCode
	{
		/// <summary>
		/// 加
		/// </summary>
		ADD,					//加
		/// <summary>
		/// 减
		/// </summary>
		SUB,					//减
		/// <summary>
		/// 乘
		/// </summary>
		MUTIPLICATION,			//乘
		/// <summary>
		/// 除
		/// </summary>
		DIVISION,				//除
		/// <summary>
		/// 左括弧
		/// </summary>
		LEFT,					//左括弧
		/// <summary>
		/// 右括弧
		/// </summary>
		RIGHT,					//右括弧
		/// <summary>
		/// 等于
		/// </summary>
		EQUAL,					//等于号
		/// <summary>
		/// 数字
		/// </summary>
		NUMBER,					//数字
		/// <summary>
		/// 字母
		/// </summary>
		SYMBOL,					//字母
		/// <summary>
		/// 函数
		/// </summary>
		FUNCTION				//函数
	}
}
