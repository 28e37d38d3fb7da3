-- advAboUsu: the predefined-action tabs (idpestana = advAboCom pestanasActuPredef.id) hidden for the patients of each insurer (icodmutua); id is the identity.
CREATE TABLE [dbo].[pestanasActuMutua] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idpestana] int NULL,
    [icodmutua] int NULL,
    CONSTRAINT [PK_pestanasActuMutua] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
