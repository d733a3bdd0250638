using System;

namespace ZedGraph.Dialog
{
	/// <summary>
	/// ZedGraph 中用于支持属性编辑对话框提供的工具方法类。此类被 ZedGraph 内部使用，
	/// 不供外界使用。
	/// </summary>
	public class Utils
	{
		/// <summary>
		/// 这是个工具类，声明为 private 不能够被实例化。
		/// </summary>
		private Utils()
		{
		}

		/// <summary>
		/// 验证枚举对象是否是该枚举类型的一个值。
		/// </summary>
		/// <param name="argumentName">参数名。如果验证失败则作为异常的一部分抛出</param>
		/// <param name="enumValue">要验证的枚举对象</param>
		/// <param name="enumClass">枚举类型</param>
		public static void CheckValidEnumValue(string argumentName, object enumValue, System.Type enumClass)
		{
			// Enum.IsDefined checks only declared values, so a combination of flags that is not
			// itself declared is rejected. The cast to int in the exception requires an int-based
			// enum.
			if (!Enum.IsDefined(enumClass, enumValue))
				throw new System.ComponentModel.InvalidEnumArgumentException(argumentName, (int) enumValue, enumClass);
		}
	}
}
