-- advAboUsu: the predefined diagnoses offered when a patient's diagnosis is entered; id is the identity.
CREATE TABLE [dbo].[diagnosticoPredef] (
    [id] int IDENTITY(1,1) NOT NULL,
    [diagnostico] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    [codigocie9] nvarchar(255) NULL,
    CONSTRAINT [PK_diagnosticoPredef] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
