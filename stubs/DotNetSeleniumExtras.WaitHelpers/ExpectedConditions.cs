// Stand-in for the DotNetSeleniumExtras.WaitHelpers package, which no registry serves: only the
// wait condition the project uses, on top of the served Selenium.WebDriver.
using System;
using OpenQA.Selenium;

namespace SeleniumExtras.WaitHelpers
{
    public static class ExpectedConditions
    {
        /// <summary>Waits for an element that is present and displayed; gives the element.</summary>
        public static Func<IWebDriver, IWebElement> ElementIsVisible(By locator)
        {
            return driver =>
            {
                try
                {
                    var element = driver.FindElement(locator);
                    return element.Displayed ? element : null;
                }
                catch (NoSuchElementException)
                {
                    return null;
                }
                catch (StaleElementReferenceException)
                {
                    return null;
                }
            };
        }
    }
}
