/*
 * Page state for one security question step: the question's position and text plus how the answer
 * inputs should render. The question number and count default to 0 and the text to null, because
 * the constructor leaves them unset. getAnswerFieldType turns the mask flag into one of two field
 * type strings.
 */
using System;

namespace com.obrotro.wi.controls
{
    public class AccountSSQuestionPageControl : PageControl
    {
        private int currentQuestionNumber;
        private int questionCount;
        private String currentQuestionText;
        private bool maskAnswerFields;
        private bool showConfirmationField;
        /// <summary>
        /// Public field, null until a caller assigns a label key.
        /// </summary>
        public String continueButtonLabelKey;
        /// <summary>
        /// Values returned by getAnswerFieldType.
        /// </summary>
        private String PASSWORD_FIELD = "password"; //$NON-NLS-1$ 
        private String TEXT_FIELD = "text"; //$NON-NLS-1$ 

        public AccountSSQuestionPageControl()
        {
            maskAnswerFields = false;
            showConfirmationField = false;
            continueButtonLabelKey = null;
        }

        public virtual int getQuestionNumber()
        {
            return currentQuestionNumber;
        }

        public virtual void setQuestionNumber(int num)
        {
            currentQuestionNumber = num;
        }

        public virtual int getTotalQuestionCount()
        {
            return questionCount;
        }

        public virtual void setTotalQuestionCount(int num)
        {
            questionCount = num;
        }

        public virtual String getQuestionText()
        {
            return currentQuestionText;
        }

        public virtual void setQuestionText(String text)
        {
            currentQuestionText = text;
        }

        public virtual bool getMaskAnswerFields()
        {
            return maskAnswerFields;
        }

        public virtual void setMaskAnswerFields(bool m)
        {
            maskAnswerFields = m;
        }

        public virtual bool getShowConfirmationField()
        {
            return showConfirmationField;
        }

        public virtual void setShowConfirmationField(bool c)
        {
            showConfirmationField = c;
        }

        /// <summary>
        /// A masked answer gives "password" and an unmasked one gives "text", so the same flag
        /// controls whether typed answers are hidden.
        /// </summary>
        public virtual String getAnswerFieldType()
        {
            String result;
            if (getMaskAnswerFields())
            {
                result = PASSWORD_FIELD;
            }
            else
            {
                result = TEXT_FIELD;
            }
            return result;
        }
    }
}
