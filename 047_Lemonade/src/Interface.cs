/*
 * Three one-method interfaces: run a step, create a value, answer a yes-or-no check.
 */
namespace Lemonade
{
	public interface IStrategy
	{
		void Run();
	}

    public interface ICreator<out T>
    {
        T Create();
    }

    public interface IPolicy
    {
        bool CanDo();
    }
}
